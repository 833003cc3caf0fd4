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
	/// Static page describing whitening at home.
	/// </summary>
	[Activity(Label = "@string/homeWhitening_title")]			
	public class HomeWhiteningActivity : Activity
	{

		// Activity created
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			
			// Set our view from the "HomeWhitening" layout resource
			SetContentView(Resource.Layout.HomeWhitening);
		}
	}
}
