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
	/// Shares its title with InfoActivity but shows the detail layout.
	/// </summary>
	[Activity(Label = "@string/info_title")]			
	public class InfoDetailActivity : Activity
	{

		// Activity created
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			
			// Set our view from the "InfoDetail" layout resource
			SetContentView(Resource.Layout.InfoDetail);
		}
	}
}
