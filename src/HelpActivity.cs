using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;

namespace WhiteSmile
{
	/// <summary>
	/// Static page that only shows the help layout.
	/// </summary>
	[Activity(Label = "@string/help_title")]			
	public class HelpActivity : Activity
	{

		// Activity created
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			
			// Set our view from the "Help" layout resource
			SetContentView(Resource.Layout.Help);
		}
	}
}
