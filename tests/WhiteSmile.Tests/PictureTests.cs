/*
 * Covers getting a picture in, from the camera or the gallery, and placing it on the transform
 * screen: the Exif turn, a phone turn mid-capture, the media-store path, the captured result after
 * a drag and rotate, error alerts, and TransformableView's gesture arithmetic on its own. Most
 * tests drive the phone by text commands through Run and read the printed lines, a screenshot, or
 * ImageHelper's static bitmaps.
 */
using System.IO;

using Android.App;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using SkiaSharp;
using Xunit;

namespace WhiteSmile.Tests
{
	public class PictureTests : PhoneTest
	{
		[Fact]
		public void CameraShowsThePhotoTurnedByItsExif()
		{
			Assert.StartsWith("request: android.media.action.IMAGE_CAPTURE\n", Run("tap imageButton1"));
			Assert.Equal("screen: TransformActivity \"Bild ausrichten\"", Run("camera " + Photo));
			// The camera's file, white.jpg, is left in external storage.
			Assert.True(File.Exists(Path.Combine(Storage, "white.jpg")));

			// turned 90 degrees, 20 x 40 scaled to the screen's height: red above, blue below
			string shot = Path.Combine(Storage, "shot.png");
			Run("shot " + shot);
			SKBitmap screen = SKBitmap.Decode(shot);
			AssertColor(SKColors.Red, screen.GetPixel(200, 200));
			AssertColor(SKColors.Blue, screen.GetPixel(200, 600));
			// Scaled to 800 px high, the 20 x 40 picture is 400 px wide, so x 440 lies past it and
			// is transparent.
			AssertColor(SKColor.Empty, screen.GetPixel(440, 400));
		}

		[Fact]
		public void TurningThePhoneKeepsTheCamerasFileAndThePhoto()
		{
			// the main screen is made anew while the camera is open
			Run("tap imageButton1", "turn");
			Assert.Equal("screen: TransformActivity \"Bild ausrichten\"", Run("camera " + Photo));

			Assert.Equal("screen: TransformActivity \"Bild ausrichten\"", Run("turn"));
			// The photo survived the turn: the captured image still has red near its top.
			Run("tap transform_next");
			AssertColor(SKColors.Red, Pixels(ImageHelper.TransformedImage).GetPixel(200, 200));
		}

		[Fact]
		public void GalleryFindsThePicturesPathInTheMediaStore()
		{
			Assert.Equal("request: android.intent.action.CHOOSER\nscreen: MainActivity \"WhiteSmile\"", Run("tap imageButton2"));
			Assert.Equal("screen: MainActivity \"WhiteSmile\"", Run("cancel"));

			Assert.Equal("screen: TransformActivity \"Bild ausrichten\"", Run("tap imageButton2", "gallery " + Photo));
			// The extra holds the photo's full path, found for the gallery's answer.
			Assert.Equal(Path.GetFullPath(Photo), Top.Intent.GetStringExtra("path"));
		}

		[Fact]
		public void PlacedPictureIsCapturedWhereItWasLeft()
		{
			// The move to 100, 100 sets the start and the move to 140 drags the picture 40 px
			// right; the rotate button then turns it.
			Run("tap imageButton2", "gallery " + Photo,
				"touch down 100 100", "touch move 100 100", "touch move 140 100", "touch up 140 100",
				"tap transform_rotate");
			Assert.Equal("screen: SelectTeethActivity \"Zähne markieren\"", Run("tap transform_next"));

			// turned back to red left, blue right, about the screen's centre, then moved 40 right
			SKBitmap image = Pixels(ImageHelper.TransformedImage);
			Assert.Equal((480, 800), (image.Width, image.Height));
			AssertColor(SKColors.Red, image.GetPixel(100, 440));
			AssertColor(SKColors.Blue, image.GetPixel(400, 440));
			// The turned picture is 400 px high about y 400, covering rows 200 to 600, so row 100
			// stays empty.
			AssertColor(SKColor.Empty, image.GetPixel(100, 100));
			Assert.Same(ImageHelper.TransformedImage,
				((BitmapDrawable)Top.FindViewById<ImageView>(Resource.Id.selectTeeth_image).Drawable).Bitmap);
			// Capturing recycles the picture it started from.
			Assert.True(ImageHelper.CurrentImage.IsRecycled);
		}

		[Fact]
		public void FailuresShowTheirMessages()
		{
			File.WriteAllText(Path.Combine(Storage, "note.txt"), "no picture");
			string output = Run("tap imageButton2", "gallery " + Path.Combine(Storage, "note.txt"));
			// A text file is no picture, so loading fails and the general exception text is shown.
			Assert.Contains("alert: " + Text(Resource.String.exception) + "\n", output);
			Assert.Equal("screen: MainActivity \"WhiteSmile\"", Run("back"));

			AlertHelper.ShowExceptionMessage(new Java.Lang.OutOfMemoryError(), Top);
			// An OutOfMemoryError gets its own oom message rather than the general one.
			Assert.Equal("alert: " + Text(Resource.String.oom), Assert.Single(Host.Events));
		}

		[Fact]
		public void GesturesMoveScaleAndTurn()
		{
			var view = new TransformableView<View>(Top, new View(Top));
			Touch(view, MotionEventActions.Move, 100, 100);
			Touch(view, MotionEventActions.Move, 110, 120);
			// The first move only sets the start, so the second moves the view by (10, 20).
			Assert.Equal((10f, 20f), (view.Location.X, view.Location.Y));

			// a jump over 100 px is dropped, and the next move counts from where it left
			Touch(view, MotionEventActions.Move, 250, 120);
			Touch(view, MotionEventActions.Move, 260, 120);
			// From 110 to 250 is a 140 px jump and is ignored; 250 to 260 then adds 10 to x.
			Assert.Equal((20f, 20f), (view.Location.X, view.Location.Y));

			// after Up, the first move only marks the start
			Touch(view, MotionEventActions.Up, 260, 120);
			Touch(view, MotionEventActions.Move, 250, 110);
			Assert.Equal((20f, 20f), (view.Location.X, view.Location.Y));

			// fingers apart from 100 to 125 px
			Touch(view, MotionEventActions.Move, 100, 100, 200, 100);
			Touch(view, MotionEventActions.Move, 100, 100, 225, 100);
			// For a 100 to 125 px spread the view reports a scale of 1.2; both finger pairs are
			// level, so there is no turn.
			Assert.Equal(1.2f, view.ScaleFactor, 0.001f);
			Assert.Equal(0f, view.RotatingDegrees);

			// fingers turned from level to 45 degrees
			Touch(view, MotionEventActions.Move, 100, 100, 200, 200);
			// From (100, 100) to (200, 200) is atan2(100, 100) = 45 degrees.
			Assert.Equal(45f, view.RotatingDegrees, 0.001f);
		}

		/// <summary>
		/// Points are x, y pairs, one pair per finger; the view must report each event as handled.
		/// </summary>
		static void Touch(View view, MotionEventActions action, params float[] points)
		{
			Assert.True(view.OnTouchEvent(new MotionEvent(action, points)));
		}
	}
}
