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
	/// Static page describing whitening in a practice.
	/// </summary>
	[Activity(Label = "@string/lightWhitening_title")]			
	public class LightWhiteningActivity : Activity
	{

		// Activity created
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			
			// Set our view from the "Lightwhitening" layout resource
			SetContentView(Resource.Layout.LightWhitening);
		}
	}
}
