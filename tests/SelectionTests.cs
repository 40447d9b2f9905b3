/*
 * Tests the mode selection page: the one-time first-visit gift, the three mode buttons, back, and
 * the help slides that block the buttons while shown. Mode() fetches the page script again after
 * each scene load.
 */
using UnityEngine;
using Xunit;

public class SelectionTests
{
	static ModeSelection Mode() { return Host.Script<ModeSelection>("UI Root"); }

	[Fact]
	public void FirstVisitGiftIsPaidOnce()
	{
		// A first visit sets OneTimeWin, pays 50 coins and 50 bullets and slides win_text in. A
		// second visit pays nothing and leaves win_text at y -2000.
		Host.Open("Selection_page");
		Assert.Equal(1, PlayerPrefs.GetInt("OneTimeWin"));
		Assert.Equal(50, PlayerPrefs.GetInt("total_coin"));
		Assert.Equal(50, PlayerPrefs.GetInt("Total_BULLETS"));
		UnityPlayer.Run(1.1f);
		Assert.Equal(Vector3.zero, GameObject.Find("win_text").transform.localPosition);
		Scenes.Open("Selection_page");
		Assert.Equal(50, PlayerPrefs.GetInt("total_coin"));
		Assert.Equal(new Vector3(0, -2000, 0), GameObject.Find("win_text").transform.localPosition);
	}

	[Theory]
	[InlineData("Levels", "Level_page", 1)]
	[InlineData("TimeAttack", "ExpertMode", 2)]
	[InlineData("EndLess", "EggCar1", 0)]
	public void ModesLoadBehindTheLoadingOverlay(string button, string scene, int mode)
	{
		// Buttons are called by name through reflection. Levels, TimeAttack and EndLess load
		// Level_page, ExpertMode and EggCar1 under the Loading... overlay and set mode to 1, 2 and
		// 0. Only EndLess resets Respawn_SCORE, here from 70 to 0.
		Host.Open("Selection_page", ("Respawn_SCORE", 70), ("mode", 5));
		typeof(ModeSelection).GetMethod(button).Invoke(Mode(), null);
		UnityPlayer.Frame();
		Assert.Contains("Loading...", UnityPlayer.GuiButtons);
		Assert.Equal(scene, Host.Scene);
		Assert.Equal(mode, PlayerPrefs.GetInt("mode"));
		Assert.Equal(mode == 0 ? 0 : 70, PlayerPrefs.GetInt("Respawn_SCORE"));
		UnityPlayer.Frame();
		Host.NoErrors();
	}

	[Fact]
	public void BackReturnsToTheMenu()
	{
		Host.Open("Selection_page");
		Mode().Back();
		UnityPlayer.Frame();
		Assert.Equal("Menu", Host.Scene);
		Assert.Empty(UnityPlayer.GuiButtons);
	}

	[Fact]
	public void HelpSlidesBlockTheModesUntilSkippedOrShownThrough()
	{
		// While help shows, Levels does nothing. Slides move by -6000 every 3 s. SkipHelp
		// mid-slide finishes, removes skip and parks the slides at 6000, and so does the step
		// after five full slides.
		Host.Open("Selection_page");
		GameObject slides = GameObject.Find("help_slides");
		Mode().ShowHelp();
		Assert.False(Mode()._helpFinshed);
		Assert.True(GameObject.Find("skip").activeSelf);
		UnityPlayer.Run(1.1f);
		Assert.Equal(Vector3.zero, slides.transform.localPosition);
		Mode().Levels();
		UnityPlayer.Frame();
		Assert.Equal("Selection_page", Host.Scene);

		UnityPlayer.Run(2.4f);
		Assert.InRange(slides.transform.localPosition.x, -3500f, -2500f);
		Mode().SkipHelp();
		Assert.True(Mode()._helpFinshed);
		Assert.Null(GameObject.Find("skip"));
		Assert.Equal(6000f, slides.transform.localPosition.x);

		Mode().ShowHelp();
		UnityPlayer.Run(1.1f);
		for (int slide = 1; slide < 6; slide++)
		{
			UnityPlayer.Run(3f);
			Assert.Equal(-6000f * slide, slides.transform.localPosition.x, 0);
			Assert.False(Mode()._helpFinshed);
		}
		UnityPlayer.Run(3f);
		Assert.True(Mode()._helpFinshed);
		Assert.Null(GameObject.Find("skip"));
		Assert.Equal(6000f, slides.transform.localPosition.x);
		Mode().Levels();
		UnityPlayer.Frame();
		Assert.Equal("Level_page", Host.Scene);
	}
}
