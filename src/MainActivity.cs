using System;
using System.IO;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Database;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Views.Animations;

using System.Diagnostics;

namespace WhiteSmile
{
	[Activity (Label = "WhiteSmile", MainLauncher = true, Icon = "@drawable/icon")]
	public class MainActivity : Activity
	{
		/// <summary>
		/// Shared by both picker paths: the camera click sets it to the capture target file, and a
		/// gallery result replaces it with the returned content Uri.
		/// </summary>
		private Android.Net.Uri uri;

		// Handles the cameraButton click event
		private void CamClick (object sender, EventArgs e)
		{	
			try {
				Intent intent = new Intent("android.media.action.IMAGE_CAPTURE");
				uri = Android.Net.Uri.FromFile(new Java.IO.File(
					Android.OS.Environment.ExternalStorageDirectory, "white.jpg"));
				// The camera app writes the full-size photo to this file, so a camera result
				// carries no image data of its own.
				intent.PutExtra("output", uri);
				// Request code 1 means camera and 2 means gallery; OnActivityResult tells the two
				// apart by these numbers.
				StartActivityForResult(intent, 1);
			} catch (Exception ex) {
				AlertHelper.ShowExceptionMessage(ex, this);
			}
		}
			
		// Handles the libraryButton click event
		private void LibClick (object sender, EventArgs e)
		{
			try {
				Intent intent = new Intent();
				intent.SetType("image/*");
				intent.SetAction(Intent.ActionGetContent);
				StartActivityForResult(Intent.CreateChooser(intent, "Select Picture"), 2);
			} catch (Exception ex) {
				AlertHelper.ShowExceptionMessage(ex, this);
			}
		}
		
		// Handles the infoButton click event
		private void InfoClick (object sender, EventArgs e)
		{
			Intent intent = new Intent(this, typeof(InfoActivity));
			StartActivity(intent);
		}

		// Activity created
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			// The camera's target file outlives the screen being made anew while the camera is open
			uri = (Android.Net.Uri) bundle?.GetParcelable ("uri");
			
			// Set our view from the "main" layout resource
			SetContentView (Resource.Layout.Main);
			
			// Get our buttons from the layout resource,
			// and attach an event to it
			ImageButton camButton = FindViewById<ImageButton> (Resource.Id.imageButton1);
			ImageButton libButton = FindViewById<ImageButton> (Resource.Id.imageButton2);
			ImageButton infoButton = FindViewById<ImageButton> (Resource.Id.imageButton3);
			
			camButton.Click += CamClick;
			libButton.Click += LibClick;
			infoButton.Click += InfoClick;
			
			// animate buttons into the screen
			var animation = new AlphaAnimation(0.0f,1.0f)
				{ Duration = 750L, FillAfter=true, StartOffset = 0};
			camButton.StartAnimation(animation);		
			// An animation reads its StartOffset when it runs, so each button gets one of its own;
			// this staggers the fade-ins by 500 ms.
			animation = new AlphaAnimation(0.0f,1.0f)
				{ Duration = 750L, FillAfter=true, StartOffset = 500L};
			libButton.StartAnimation(animation);
			animation = new AlphaAnimation(0.0f,1.0f)
				{ Duration = 750L, FillAfter=true, StartOffset = 1000L};
			infoButton.StartAnimation(animation);
			
		}

		protected override void OnDestroy ()
		{
			base.OnDestroy ();
		}
		
		protected override void OnSaveInstanceState (Bundle outState)
		{
			base.OnSaveInstanceState (outState);
			outState.PutParcelable ("uri", uri);
		}
		
		private string GetPathToImage (Android.Net.Uri uri)
		{
			string path = null;
			
			// The projection contains the columns we want to return in our query.
			string[] projection = new[] { Android.Provider.MediaStore.Images.Media.InterfaceConsts.Data };
			// Returns null when the query gives no cursor, and the caller then decodes from a null
			// path.
			using (var cursor = ManagedQuery(uri, projection, null, null, null))
			{
				if (cursor != null) {
					int columnIndex = cursor.GetColumnIndexOrThrow(
						Android.Provider.MediaStore.Images.Media.InterfaceConsts.Data);
					// Only the first row is read, since a single image Uri is expected to match
					// one row.
					cursor.MoveToFirst();
					path = cursor.GetString(columnIndex);
				}
			}
			
			return path;
		}

		protected override void OnActivityResult (int requestCode, Result resultCode, Intent data)
		{
			try {
				base.OnActivityResult (requestCode, resultCode, data);
				
				if (resultCode == Result.Ok) {					
					string path = "";
					// For the gallery the path must come from the content provider; for the camera
					// it is the file path set in CamClick.
					if (requestCode == 2) {
						uri = data.Data;
						
						// We need to get the path to the simulator's image file,
						// use the above created GetPathToImage method for this
						// purpose.
						path = GetPathToImage (uri);
						
					} else
						path = uri.Path;
					
					// The check runs after the path lookup, so a null Uri from the gallery has
					// already been passed to GetPathToImage.
					if (uri == null) 
						return;
					
					
					// The decoded bitmap goes through a static field instead of the intent,
					// because intent extras have a size limit; the path is passed as well so the
					// next screen can read Exif data.
					ImageHelper.CurrentImage = BitmapFactory.DecodeFile(path);
					Intent intent = new Intent(this, typeof(TransformActivity));
					intent.PutExtra ("path", path);
					StartActivity(intent);
				}
			} catch (Exception ex) {
				AlertHelper.ShowExceptionMessage(ex, this);
			}
		}
	}
}
