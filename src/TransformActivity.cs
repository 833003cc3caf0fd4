using System;
using System.Diagnostics;

using Android.App;
using Android.Content;
using Android.Database;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Android.Content.Res;
using Android.Media;

namespace WhiteSmile
{
	[Activity(Label = "@string/picture_location")]			
	public class TransformActivity : Activity
	{
		private TransformableView<ImageView> imageView;
		// imagelayout, next and rotate button
		private FrameLayout layout;
		private ImageButton next, rotate;
		// splashscreen
		private ImageView splash;
		
		// Activity created
		protected override void OnCreate (Bundle bundle)
		{
			try {
				base.OnCreate(bundle);	
				
				// Set our view from the "transform" layout resource
				SetContentView(Resource.Layout.Transform);
				
				layout = FindViewById<FrameLayout>(Resource.Id.transform_layout);
				var img = new ImageView(this);
				
				// Get Exif
				string path = Intent.GetStringExtra ("path");
				// Exif is read from the file because BitmapFactory does not apply the stored
				// camera orientation.
				ExifInterface ei = new ExifInterface(path);
				int orientation = ei.GetAttributeInt (ExifInterface.TagOrientation, 0);
				// Without Exif sizes the bitmap's own are taken, else the scale factor divides by 0
				int imgHeight = ei.GetAttributeInt (ExifInterface.TagImageLength, ImageHelper.CurrentImage.Height);
				int imgWidth = ei.GetAttributeInt (ExifInterface.TagImageWidth, ImageHelper.CurrentImage.Width);
				int rotation = 0;
				
				// rotate image depending on exif-info
				Matrix matrix = new Matrix();
				// Exif values 3, 6 and 8 are the pure rotations; any other value, mirrored ones
				// included, leaves the image as it is.
				switch (orientation) {
				case 3:
					rotation = 180;
					matrix.PostRotate(180);
					break;
				case 6:
					rotation = 90;
					matrix.PostRotate(90); 
					break;
				case 8:
					rotation = 270;
					matrix.PostRotate(270);
					break;
				}
				
				// change width & height values on 90 degree rotation
				if (rotation == 90 || rotation == 270) {
					int oldwidth = imgWidth;
					imgWidth = imgHeight;
					imgHeight = oldwidth;
				}
				
				// Bakes the Exif rotation into a new bitmap; the original stays in CurrentImage
				// until OnDestroy.
				img.SetImageBitmap(Bitmap.CreateBitmap(ImageHelper.CurrentImage, 0, 0, ImageHelper.CurrentImage.Width, ImageHelper.CurrentImage.Height, matrix, true));

				
				
				imageView = new TransformableView<ImageView>(this, img);
				// Pinch rotation is turned off; turns come only from the rotate button, in 90°
				// steps.
				imageView.Rotate = false;

				// refresh drawingcache
				imageView.Invalidate();
				// add imageview to parent layout
				layout.AddView(imageView);
				
				ActionBar.NavigationMode = ActionBarNavigationMode.Standard;
				scaleImage (imgWidth, imgHeight);
				
				// fade out splash screen
				var animation = new AlphaAnimation (1.0f, 0.0f)
					{ Duration = 1000L, StartOffset = 2000, FillAfter=true};
				splash = FindViewById<ImageView> (Resource.Id.transform_splash);
				splash.BringToFront();
				splash.StartAnimation (animation);
		
				
				// NEXT BUTTON with 'next' icon
				next = FindViewById<ImageButton> (Resource.Id.transform_next);
				next.BringToFront();
				next.Click += (sender, e) => 
				{
					this.HandleSave();
				};

				// ROTATE BUTTON
				rotate = FindViewById<ImageButton> (Resource.Id.transform_rotate);
				rotate.Click += (sender, e) => 
				{
					// Subtracting 90 turns the image counterclockwise, one quarter turn per press.
					this.imageView.RotatingDegrees -= 90;
					
					this.imageView.Invalidate();
				};
				rotate.BringToFront();
			} catch (Exception ex) {
				AlertHelper.ShowExceptionMessage(ex, this);
			}
		}

		// Scales picture to device resolution
		private void scaleImage (int width, int height)
		{
			DisplayMetrics dm = Resources.DisplayMetrics;
			
			// small: scale with width to fit no matter what screen-res
			// big: scale with height using smallest side
			float scaleFactor = height <= width ? (float)dm.WidthPixels / width
				: (float)dm.HeightPixels / height;
			
			// scale image accordingly
			imageView._View.Drawable.SetBounds(0, 0, (int) (width * scaleFactor),
					(int) (height * scaleFactor));
					
		}
		
		// create OptionsMenu
		public override bool OnCreateOptionsMenu(IMenu menu)
		{
			menu.Add(Resource.String.save);
			return base.OnCreateOptionsMenu(menu);
		}		
		
		// selected option
		public override bool OnMenuItemSelected(int featureId, IMenuItem item)
		{
			// Depends on the single "save" item getting id 0.
			if (item.ItemId == 0)
				this.HandleSave();
			
			return base.OnMenuItemSelected(featureId, item);
		}
		
		// recycle Bitmap
		protected override void OnDestroy ()
		{
			// Frees the decoded photo's memory once the screen is left; any later use of CurrentImage
			// fails. A screen made anew, after the phone is turned, still needs it.
			if (IsFinishing)
				ImageHelper.CurrentImage?.Recycle();
			base.OnDestroy();
		}
		
		// "next" pressed, switch to select teeth, store image region
		private void HandleSave()
		{
			try {
				Console.WriteLine("HandleSave");
				
				// hide splash and 'next/rotate' button for writing drawingcache
				this.splash.SetAlpha(0);
				this.next.SetAlpha(0);
				this.rotate.SetAlpha(0);
				
				this.layout.BuildDrawingCache(true);
				// A copy is needed because the drawing cache is reused and overwritten by later
				// draws.
				ImageHelper.TransformedImage = Bitmap.CreateBitmap(this.layout.GetDrawingCache(true));
				
				// show 'next/rotate' button again
				this.next.SetAlpha(255);
				this.rotate.SetAlpha(255);
								
				// moved on new activity
				Intent intent = new Intent(this, typeof(SelectTeethActivity));
				StartActivity(intent);
				Finish();
				
			} catch (Exception ex) {
				AlertHelper.ShowExceptionMessage(ex, this);
			}
		}
	}
}
