/*
 * Checks the main screen's start state and the walk through the info pages, reading each screen's
 * class and title from the line Run prints.
 */
using Android.Views.Animations;
using Android.Widget;
using Xunit;

namespace WhiteSmile.Tests
{
	public class StartTests : PhoneTest
	{
		[Fact]
		public void StartShowsTheMainScreenWithItsButtonsFadingIn()
		{
			Assert.IsType<MainActivity>(Top);
			Assert.Equal("WhiteSmile", Top.Title);
			// camera, gallery and info, one after another
			int[] buttons = { Resource.Id.imageButton1, Resource.Id.imageButton2, Resource.Id.imageButton3 };
			for (int i = 0; i < 3; i++) {
				var fade = Assert.IsType<AlphaAnimation>(Top.FindViewById<ImageButton>(buttons[i]).Animation);
				// Each fades from 0 to 1 over 750 ms, with start offsets of 0, 500 and 1000 ms.
				Assert.Equal((0f, 1f, 750L, 500L * i), (fade.FromAlpha, fade.ToAlpha, fade.Duration, fade.StartOffset));
			}
		}

		[Fact]
		public void InfoOpensEachPageWithItsTitle()
		{
			Assert.Equal("screen: InfoActivity \"Informationen\"", Run("tap imageButton3"));
			Assert.Equal("screen: InfoDetailActivity \"Informationen\"", Run("tap info_info"));
			Assert.Equal("screen: HelpActivity \"Hilfe\"", Run("back", "tap info_help"));
			Assert.Equal("screen: HowActivity \"Behandlungen\"", Run("back", "tap info_how"));
			// The two whitening pages open from the treatments screen, so back returns there
			// between them.
			Assert.Equal("screen: HomeWhiteningActivity \"Aufhellen zu Hause\"", Run("tap hw_btn"));
			Assert.Equal("screen: LightWhiteningActivity \"Aufhellen mit Licht\"", Run("back", "tap lw_btn"));
		}
	}
}
