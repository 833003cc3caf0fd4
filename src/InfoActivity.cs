/*
 * Info menu screen with three buttons, each opening another screen: info_info opens
 * InfoDetailActivity, info_help opens HelpActivity and info_how opens HowActivity.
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
	[Activity(Label = "@string/info_title")]			
	public class InfoActivity : Activity
	{
		// Activity created
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			
			// Set our view from the "Info" layout resource
			SetContentView(Resource.Layout.Info);
			
			// The ids must exist in the Info layout; a missing one yields null and its Click
			// subscription below throws.
			Button infoButton = FindViewById<Button>(Resource.Id.info_info);
			Button helpButton = FindViewById<Button>(Resource.Id.info_help);
			Button howButton  = FindViewById<Button>(Resource.Id.info_how);
			
			infoButton.Click += new EventHandler(DetailClick);
			helpButton.Click += new EventHandler(HelpClick);
			howButton.Click += new EventHandler(HowClick);
		}
		
		/// <summary>
		/// Each handler starts its screen on top of this one without finishing it, so Back returns
		/// to this menu.
		/// </summary>
		private void DetailClick(object sender, EventArgs e){
			Intent intent = new Intent(this, typeof(InfoDetailActivity));
			StartActivity(intent);
		}
		
		private void HelpClick(object sender, EventArgs e){
			Intent intent = new Intent(this, typeof(HelpActivity));
			StartActivity(intent);
		}
		
		private void HowClick(object sender, EventArgs e){
			Intent intent = new Intent(this, typeof(HowActivity));
			StartActivity(intent);
		}
	}
}
