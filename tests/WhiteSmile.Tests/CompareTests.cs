/*
 * Drives the app to the Compare screen at full whitening, then checks what it shows, what its menu
 * saves into the public Pictures folder, and how its main-menu item resets the screen stack;
 * ImageHelper's PNG saving is tested on its own. The base constructor first gives each test empty
 * storage and a started phone, so every Compare test begins from the same state.
 */
using System;
using System.IO;
using System.Linq;

using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;
using SkiaSharp;
using Xunit;

namespace WhiteSmile.Tests
{
	public class CompareTests : PhoneTest
	{
		public CompareTests()
		{
			// Runs after PhoneTest's constructor; slider 100 is the lightening case that
			// WhiteningTests also checks.
			ToCompare(100);
		}

		[Fact]
		public void CompareShowsOriginalAndWhitenedInLandscape()
		{
			Assert.Equal(ScreenOrientation.Landscape, Top.RequestedOrientation);
			// Assert.Same: the views show the very bitmaps ImageHelper holds.
			Assert.Same(ImageHelper.TransformedImage, Shown(Resource.Id.compare_image1));
			Assert.Same(ImageHelper.CompareImage, Shown(Resource.Id.compare_image2));
		}

		[Fact]
		public void SavesTheWhitenedPictureWithTheLogo()
		{
			SKBitmap saved = Save(Resource.String.save_whitened);
			Assert.Equal((480, 800), (saved.Width, saved.Height));
			Assert.Equal(Pixels(ImageHelper.CompareImage).GetPixel(240, 396), saved.GetPixel(240, 396));
			// the blank logo, a fifth of the width, 15 px from the bottom right corner
			Assert.Equal(SKColors.White, saved.GetPixel(480 - 15 - 2, 800 - 15 - 2));
			// The logo's right edge lies at 480 − 15 = 465 and, 96 px wide, its left edge at 369,
			// so x 371 is just inside it and x 367 just outside.
			Assert.Equal(SKColors.White, saved.GetPixel(480 - 15 - 94, 800 - 15 - 2));
			Assert.NotEqual(SKColors.White, saved.GetPixel(480 - 15 - 98, 800 - 15 - 2));
		}

		[Fact]
		public void SavesBothPicturesSideBySide()
		{
			SKBitmap saved = Save(Resource.String.save_compare);
			// A 10 px white gap separates the two 480 px pictures, so the right one starts at x
			// 490 and x 485 is mid-gap; AssertColor allows for the JPEG.
			Assert.Equal((2 * 480 + 10, 800), (saved.Width, saved.Height));
			AssertColor(Pixels(ImageHelper.TransformedImage).GetPixel(240, 396), saved.GetPixel(240, 396));
			AssertColor(Pixels(ImageHelper.CompareImage).GetPixel(240, 396), saved.GetPixel(490 + 240, 396));
			Assert.Equal(SKColors.White, saved.GetPixel(485, 100));
		}

		[Fact]
		public void MainMenuClearsTheScreensAboveIt()
		{
			Activity main = Host.Stack[0], compare = Top;
			Assert.Equal("screen: MainActivity \"WhiteSmile\"", Run("menu " + Text(Resource.String.gotomenu)).Split('\n').Last());
			Assert.IsType<MainActivity>(Assert.Single(Host.Stack));
			// A new MainActivity is made rather than the old one brought back, and both the old
			// main and Compare screens are destroyed.
			Assert.NotSame(main, Top);
			Assert.True(main.IsDestroyed && compare.IsDestroyed);
		}

		// One file in Pictures, broadcast and in the media store
		static SKBitmap Save(int title)
		{
			string output = Run("menu " + Text(title));
			// Storage starts empty for each test, so a single file here is the one this save
			// wrote.
			string file = Assert.Single(Directory.GetFiles(Android.OS.Environment.GetExternalStoragePublicDirectory("Pictures").AbsolutePath));
			// IMG_ followed by 36 hex digits and dashes, the length of a formatted GUID.
			Assert.Matches(@"/IMG_[0-9a-f-]{36}\.jpg$", file);
			Assert.Contains("broadcast: android.intent.action.MEDIA_SCANNER_SCAN_FILE file://" + file + "\n", output);
			Assert.Equal(file, Host.Media.Last());
			return SKBitmap.Decode(file);
		}

		Bitmap Shown(int id) => ((BitmapDrawable)Top.FindViewById<ImageView>(id).Drawable).Bitmap;
	}

	public class ImageHelperTests : PhoneTest
	{
		[Fact]
		public void SavesBitmapsAndDrawablesAsPngInThePersonalFolder()
		{
			Bitmap bitmap = Bitmap.CreateBitmap(30, 20, Bitmap.Config.Argb8888);
			string folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
			string name = Guid.NewGuid().ToString();
			// The Personal folder is not the per-test storage, so a GUID name keeps these files
			// apart from others there, and each is deleted after the check.
			string[] paths = { ImageHelper.saveBitmap(bitmap, name + "a.png"), ImageHelper.saveDrawable(new BitmapDrawable(bitmap), name + "b.png") };
			Assert.Equal(new[] { Path.Combine(folder, name + "a.png"), Path.Combine(folder, name + "b.png") }, paths);
			foreach (string path in paths) {
				using (SKCodec png = SKCodec.Create(path))
					Assert.Equal((SKEncodedImageFormat.Png, 30, 20), (png.EncodedFormat, png.Info.Width, png.Info.Height));
				File.Delete(path);
			}
		}
	}
}
