using System;
using System.IO;
using System.Linq;

using Android.App;
using Android.Graphics;
using Device;
using SkiaSharp;
using Xunit;

// The app hands bitmaps on through static fields, and the phone is one
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WhiteSmile.Tests
{
	/// <summary>
	/// Each test starts the app on a phone with empty storage, and drives it as the device does.
	/// </summary>
	public abstract class PhoneTest
	{
		// 40 x 20, left half red, right half blue, Exif orientation 6
		protected const string Photo = "smile6.jpg";
		protected readonly string Storage = Directory.CreateTempSubdirectory("sdcard").FullName;

		protected PhoneTest()
		{
			System.Environment.SetEnvironmentVariable("EXTERNAL_STORAGE", Storage);
			Phone.Start();
		}

		// Runs the commands; the last one's output
		protected static string Run(params string[] lines)
		{
			return lines.Select(Phone.Run).ToList().Last();
		}

		protected static Activity Top => Host.Top;

		// From a picture in the gallery, through the screens' buttons, to Compare
		protected static string ToCompare(int whitening)
		{
			return Run("tap imageButton2", "gallery " + Photo, "tap transform_next", "tap select_next",
				"slide whitening_slider " + whitening, "tap whitening_next");
		}

		protected static string Text(int id) => Top.Resources.GetString(id);

		protected static SKBitmap Pixels(Bitmap bitmap)
		{
			var stream = new MemoryStream();
			bitmap.Compress(Bitmap.CompressFormat.Png, 100, stream);
			return SKBitmap.Decode(stream.ToArray());
		}

		protected static int Lightness(SKColor c) => c.Red + c.Green + c.Blue;

		// Within what JPEG leaves of a colour
		protected static void AssertColor(SKColor expected, SKColor actual)
		{
			Assert.True(Math.Abs(expected.Red - actual.Red) < 16 && Math.Abs(expected.Green - actual.Green) < 16
				&& Math.Abs(expected.Blue - actual.Blue) < 16 && expected.Alpha == actual.Alpha,
				"expected " + expected + ", found " + actual);
		}
	}
}
