using System;
using System.IO;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Database;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Runtime;
using Android.Util;
using Java.IO;

namespace WhiteSmile
{
	// Activity which compares original and whitened image
	[Activity(Label = "@string/compare_title")]			
	public class CompareActivity : Activity
	{
		private ImageView image1,image2;
		// Localized resources
		private string saveWhitened,saveCompare,shareFb,shareTwitter,goToMenu;

		// Activity created
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			
			// Resources from values-(lang)/string.xml
			saveWhitened = Resources.GetString(Resource.String.save_whitened);
			saveCompare = Resources.GetString(Resource.String.save_compare);
			shareFb = Resources.GetString(Resource.String.share_fb);
			shareTwitter = Resources.GetString(Resource.String.share_twitter);
			goToMenu = Resources.GetString(Resource.String.gotomenu);
			
			// Orientation of View, display in landscape-mode
			RequestedOrientation = ScreenOrientation.Landscape;
			// Set our view from the "compare" layout
			SetContentView(Resource.Layout.Compare);
			
			image1 = FindViewById<ImageView>(Resource.Id.compare_image1);
			image2 = FindViewById<ImageView>(Resource.Id.compare_image2);
			
			image1.SetImageBitmap(ImageHelper.TransformedImage);
			image2.SetImageBitmap(ImageHelper.CompareImage);
		}
		
		// Create Option-Menu
		public override bool OnCreateOptionsMenu( IMenu menu )
		{
			menu.Add(saveWhitened);
			menu.Add(saveCompare);
			menu.Add(goToMenu);
			
			return base.OnCreateOptionsMenu(menu);
		}
		
		// Option selected
		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			try {
				
				// Items are matched by their localized title text, so two menu strings with the
				// same text would trigger the first matching branch.
				if (item.TitleFormatted.ToString() == saveWhitened)
				{	// Save simple whitened picture
					SaveImage(GetWhitenedImage());
				}
				else if (item.TitleFormatted.ToString() == saveCompare) 
				{	// Save compare picture
					SaveImage(GetCompareImage());
				}
				else if (item.TitleFormatted.ToString() == shareFb || item.TitleFormatted.ToString() == shareTwitter)
				{	// Sharing is not offered
				}
				else if (item.TitleFormatted.ToString() == goToMenu)
				{
					// ClearTop removes the screens above the main menu from the stack, so Back
					// from the menu does not return to this flow.
					Intent intent = new Intent(ApplicationContext, typeof(MainActivity));
					intent.AddFlags(ActivityFlags.ClearTop);
					StartActivity(intent);
					Finish();
				}
			} catch (Exception ex) {
				AlertHelper.ShowExceptionMessage(ex, this);
			}
			
			// Runs after every branch, including after Finish().
			return base.OnOptionsItemSelected(item);
		}
		
		// Get Bitmap with Whitened Picture and logo
		private Bitmap GetWhitenedImage()
		{
			// add logo				
			return InsertLogoIntoBitmap(ImageHelper.CompareImage);
		}
		
		// Get Bitmap with Compare-Pictures
		private Bitmap GetCompareImage()
		{
			Bitmap compareImg = ImageHelper.CompareImage;
			
			// add logo
			Bitmap compareImgWithLogo = InsertLogoIntoBitmap(compareImg);
			
			Bitmap originalImg = ImageHelper.TransformedImage;
			
			// create new bitmap for both pics
			Bitmap img = Bitmap.CreateBitmap(compareImg.Width * 2 + 10, compareImg.Height, Bitmap.Config.Rgb565);
			
			// create canvas and draw pics & logo
			Canvas canvas = new Canvas(img);
			canvas.DrawColor(Color.White);
			canvas.DrawBitmap(originalImg, 0f, 0f, new Paint());
			canvas.DrawBitmap(compareImgWithLogo, (originalImg.Width +10), 0f, new Paint());
			
			return img;
		}			
		
		// Load Image from Uri
		private void LoadImage(ImageView view, string name)
		{
			view.SetScaleType (ImageView.ScaleType.FitStart);
			string path = Intent.GetStringExtra (name);
			view.SetImageBitmap(BitmapFactory.DecodeFile(path));
		}
		
		// Save image on SD-Card
		public void SaveImage(Bitmap bmp)
		{
			Java.IO.File pictures = Android.OS.Environment.GetExternalStoragePublicDirectory(
				Android.OS.Environment.DirectoryPictures);

			Java.IO.File imagefile = new Java.IO.File(pictures.AbsolutePath
			             		+ string.Format("/IMG_{0}.jpg", System.Guid.NewGuid()));
			
			// A GUID file name keeps repeated saves from overwriting each other. The data is
			// PNG-encoded even though the name ends in .jpg.
			ImageHelper.saveBitmap(bmp, Android.Net.Uri.FromFile(imagefile));
				
			// image will be visible in the gallery
			Intent scanFileIntent = new Intent(Intent.ActionMediaScannerScanFile);
			scanFileIntent.SetData(Android.Net.Uri.FromFile(imagefile));
			this.SendBroadcast(scanFileIntent);
		}
		
		// Insert logo into saved bitmap
		public Bitmap InsertLogoIntoBitmap(Bitmap bmp)
		{			
			Bitmap imgLogo = BitmapFactory.DecodeResource(this.Resources, Resource.Drawable.logo_small);
			// A mutable Argb8888 copy is needed because a Canvas can only draw into a mutable
			// bitmap; the source bitmap is left unchanged.
			Bitmap returnImg = bmp.Copy(Bitmap.Config.Argb8888, true);
			
			// resize logo to fit on img
			Matrix matrix = new Matrix();
			// The logo is scaled to a fifth of the image width; for example, a 1000 px image with
			// a 100 px logo gives a factor of 2, so the logo is 200 px wide.
			float scaleit = (float)returnImg.Width/5/imgLogo.Width;
			matrix.PreScale(scaleit, scaleit);
			// logo relatively positioned at right corner
			matrix.PostTranslate(bmp.Width-(imgLogo.Width*scaleit)-15.0f, bmp.Height-(imgLogo.Height*scaleit)-15.0f);
			
			// canvas returnImg logo
			Canvas canvas = new Canvas(returnImg);
			canvas.DrawBitmap(imgLogo, matrix, new Paint());

			return returnImg;
		}
	}
}
