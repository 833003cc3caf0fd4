/*
 * Holds the bitmaps shared between screens and writes bitmaps to disk as PNG. MainActivity sets
 * CurrentImage from the chosen photo and TransformActivity reads it. TransformActivity stores its
 * layout snapshot in TransformedImage, which later screens read. Because these are plain static
 * fields, each reader gets whatever the last writer left.
 */
using System;
using System.IO;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace WhiteSmile
{
	public class ImageHelper
	{
		public static Bitmap CurrentImage;
		public static Bitmap CompareImage;
		public static Bitmap TransformedImage;
		
		/// <summary>
		/// PNG is lossless, so Compress ignores this value, and the file is PNG even when its name
		/// ends in .jpg, as in CompareActivity.SaveImage.
		/// </summary>
		private static int QUALITY = 100;
		
		public static string saveDrawable(Drawable drawable, string fileName)
		{
			string path = System.IO.Path.Combine(
				System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), fileName);

			// Drawables with no fixed size report an intrinsic size of -1, and CreateBitmap then
			// throws.
			Bitmap bmp = Bitmap.CreateBitmap(drawable.IntrinsicWidth,
				drawable.IntrinsicHeight, Bitmap.Config.Argb8888);
			Canvas canvas = new Canvas(bmp);
			drawable.SetBounds(0, 0, canvas.Width, canvas.Height);
			drawable.Draw(canvas);
			// FileMode.Create replaces any existing file of that name.
			FileStream fs = new FileStream(path, FileMode.Create);
			bmp.Compress(Bitmap.CompressFormat.Png, QUALITY, fs);
			fs.Flush();
			fs.Close();
			
			return path;
		}
		
		public static string saveBitmap(Bitmap bmp, string fileName)
		{
			string path = System.IO.Path.Combine(
				System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), fileName);
			
			FileStream fs = new FileStream(path, FileMode.Create);
			bmp.Compress(Bitmap.CompressFormat.Png, QUALITY, fs);
			fs.Flush();
			fs.Close();
			
			return path;
		}
		
		public static void saveBitmap(Bitmap bmp, Android.Net.Uri uri)
		{
			// uri.Path is opened as a file path, so this expects a file-scheme uri such as one
			// from Uri.FromFile.
			FileStream fs = new FileStream(uri.Path, FileMode.Create);
			bmp.Compress(Bitmap.CompressFormat.Png, QUALITY, fs);
			fs.Flush();
			fs.Close();
		}
	}
}
