/*
 * Follows the picture from the teeth-selection frame to the whitened result: the frame's place,
 * size and angle passed on, the slider's glow changing only the framed area, and menu items doing
 * what the next buttons do.
 */
using System.IO;

using SkiaSharp;
using Xunit;

namespace WhiteSmile.Tests
{
	public class WhiteningTests : PhoneTest
	{
		[Fact]
		public void FramePassesItsPlaceSizeAndAngle()
		{
			Run("tap imageButton2", "gallery " + Photo, "tap transform_next");
			string shot = Path.Combine(Storage, "shot.png");
			Run("shot " + shot);
			// the frame's left edge, 80 x 30 about the display's centre
			Assert.Equal(new SKColor(0, 0x8B, 0xD2), SKBitmap.Decode(shot).GetPixel(200, 396));

			// A one-finger drag of (20, 10), a spread the frame takes as 1.5 times, then fingers
			// 100 px apart turned to 45 degrees without spreading, since (170.7107, 170.7107) is
			// 100 px from (100, 100).
			Run("touch move 100 100", "touch move 120 110", "touch up 120 110",
				"touch move 100 100 200 100", "touch move 100 100 300 100", "touch up 100 100 300 100",
				"touch move 100 100 200 100", "touch move 100 100 170.7107 170.7107");
			Assert.Equal("screen: WhiteningActivity \"Aufhellung wählen\"", Run("tap select_next"));
			// Location is the frame's top left corner, 240 − 40 and 396 − 15, moved by the drag
			// only and not by the scale.
			Assert.Equal(200 + 20, Top.Intent.GetFloatExtra("LocationX", 0));
			Assert.Equal(381 + 10, Top.Intent.GetFloatExtra("LocationY", 0));
			Assert.Equal(80 * 1.5f, Top.Intent.GetFloatExtra("Width", 0), 0.001f);
			Assert.Equal(30 * 1.5f, Top.Intent.GetFloatExtra("Height", 0), 0.001f);
			Assert.Equal(45, Top.Intent.GetFloatExtra("Rotation", 0), 0.001f);
		}

		[Theory]
		[InlineData(100, 1)]
		[InlineData(0, -1)]
		public void GlowLightensOrDarkensTheFrameOnly(int slider, int sign)
		{
			Assert.Equal("screen: CompareActivity \"Vorher und nachher\"", ToCompare(slider));
			SKBitmap before = Pixels(ImageHelper.TransformedImage), after = Pixels(ImageHelper.CompareImage);
			// Slider 100 lightens the frame's centre and 0 darkens it; corners outside the frame
			// stay equal.
			Assert.Equal(sign, System.Math.Sign(Lightness(after.GetPixel(240, 396)) - Lightness(before.GetPixel(240, 396))));
			Assert.Equal(before.GetPixel(0, 0), after.GetPixel(0, 0));
			Assert.Equal(before.GetPixel(479, 799), after.GetPixel(479, 799));
		}

		[Fact]
		public void MenuItemsLeadOnAsTheButtonsDo()
		{
			Run("tap imageButton2", "gallery " + Photo);
			// Each menu item prints its title, then the screen it leads to.
			Assert.Equal("menu: Speichern\nscreen: SelectTeethActivity \"Zähne markieren\"", Run("menu Speichern"));
			Assert.Equal("menu: Weiter\nscreen: WhiteningActivity \"Aufhellung wählen\"", Run("menu Weiter"));
			Assert.Equal("menu: Vergleichen\nscreen: CompareActivity \"Vorher und nachher\"", Run("menu Vergleichen"));
		}
	}
}
