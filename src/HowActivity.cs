/*
 * Shows the How layout with two image buttons: hw_btn opens HomeWhiteningActivity and lw_btn opens
 * LightWhiteningActivity.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;

namespace WhiteSmile
{
	[Activity(Label = "@string/how_title")]			
	public class HowActivity : Activity
	{
		// Activity created
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			
			// Set our view from the "How" layout resource
			SetContentView(Resource.Layout.How);
			
			// FindViewById returns null when the layout lacks an id, and the Click subscriptions
			// below would then throw in OnCreate.
			ImageButton  hw = FindViewById<ImageButton>(Resource.Id.hw_btn);
			ImageButton lw = FindViewById<ImageButton>(Resource.Id.lw_btn);

			hw.Click += new EventHandler(hw_click);
			lw.Click += new EventHandler(lw_click);
		}
		
		private void hw_click(object sender, EventArgs e)
		{
			// Each click opens its screen on top without finishing this one, so Back returns here.
			Intent intent = new Intent (this, typeof(HomeWhiteningActivity));
			StartActivity(intent);
		}
		
		private void lw_click (object sender, EventArgs e)
		{
			Intent intent = new Intent(this, typeof(LightWhiteningActivity));
			StartActivity(intent);
		}
	}
}
