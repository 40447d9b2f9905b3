/*
 * Drives the level-selection pages of both modes and checks what they store in PlayerPrefs: the
 * locks shown for the saved progress, which levels load and at which build index, the back and
 * home buttons, the paging arrows with their progress dot, and the record-level buttons. Each test
 * opens a scene with preset pairs and calls the page scripts directly. It then advances a frame so
 * the requested scene load takes effect before the active scene is checked.
 */
using UnityEngine;
using Xunit;

public class LevelSelectTests
{
	[Fact]
	public void LocksGiftAndSelectLevels()
	{
		// A first visit in mode 1 leaves complete_level at 1 and pays a one-time 50 coins. The
		// reopen below keeps the total at 50, so the gift is not paid twice.
		Host.Open("Level_page", ("mode", 1));
		Assert.Equal(1, PlayerPrefs.GetInt("complete_level"));
		Assert.Equal(50, PlayerPrefs.GetInt("total_coin"));
		Assert.NotNull(GameObject.Find("lock2"));

		PlayerPrefs.SetInt("complete_level", 3);
		Scenes.Open("Level_page");
		Assert.Equal(50, PlayerPrefs.GetInt("total_coin"));
		// With complete_level 3 the locks are gone up to level 3 and level 4 keeps its lock.
		// Selecting 4 therefore stays on the page, while selecting 3 loads build index 3 and
		// stores 3 in select_level.
		Assert.Null(GameObject.Find("lock3"));
		Assert.NotNull(GameObject.Find("lock4"));
		Host.Script<GoToLevels>("4").SelectLevels();
		UnityPlayer.Frame();
		Assert.Equal("Level_page", Host.Scene);
		Host.Script<GoToLevels>("3").SelectLevels();
		UnityPlayer.Frame();
		Assert.Equal(3, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
		Assert.Equal(3, PlayerPrefs.GetInt("select_level"));
	}

	[Fact]
	public void ExpertLevelsOpenThirtyPlacesOn()
	{
		// Expert level 2 loads scene Expert2 at build index 32, which is 30 past the level number.
		Host.Open("ExpertMode", ("mode", 2), ("complete_Expert_level", 2));
		Assert.Null(GameObject.Find("lock2"));
		Host.Script<GoToLevels>("2").SelectLevels();
		UnityPlayer.Frame();
		Assert.Equal("Expert2", Host.Scene);
		Assert.Equal(32, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
	}

	[Fact]
	public void BackAndHomeLeaveTheLevelPage()
	{
		Host.Open("Level_page", ("mode", 1));
		Host.Script<GoToLevels>("Back").Back();
		UnityPlayer.Frame();
		Assert.Equal("Selection_page", Host.Scene);
		Scenes.Open("Level_page");
		Host.Script<GoToLevels>("Back").Home();
		UnityPlayer.Frame();
		Assert.Equal("Menu", Host.Scene);
	}

	/// <summary>
	/// Worked case: mode 1 with 10 completed opens at page x -5500 and dot x -39. One MoveLeft over
	/// 20 frames brings the page to 0 and the dot to -246, which is 207 less. The left arrow hides
	/// because 0 is above -5300. The right arrow shows only while the page is right of -12500 in
	/// mode 1 or -5000 in mode 2, so 22 completed (-16500) starts with it hidden.
	/// </summary>
	[Theory]
	[InlineData(1, 10, -5500f, -39f)]
	[InlineData(1, 22, -16500f, 375f)]
	[InlineData(2, 7, -5500f, 21f)]
	public void PagesOpenAtTheProgressAndScroll(int mode, int completed, float page, float dot)
	{
		Host.Open(mode == 1 ? "Level_page" : "ExpertMode", ("mode", mode), (mode == 1 ? "complete_level" : "complete_Expert_level", completed));
		LevelSound pages = Host.Script<LevelSound>("UI Root");
		Assert.Equal(page, pages._movingObject.transform.localPosition.x);
		Assert.Equal(dot, pages._fillDot.transform.localPosition.x);
		Assert.True(pages.left.activeSelf);
		Assert.Equal(page > (mode == 1 ? -12500f : -5000f), pages.right.activeSelf);

		pages.MoveLeft();
		UnityPlayer.Frames(20);
		Assert.Equal(page + 5500, pages._movingObject.transform.localPosition.x, 0);
		Assert.Equal(mode == 1 ? dot - 207 : -212f, pages._fillDot.transform.localPosition.x);
		Assert.Equal(page + 5500 <= -5300f, pages.left.activeSelf);
		Assert.True(pages.right.activeSelf);

		// A MoveRight that is cut short by MoveLeft must end on the same page as the first
		// MoveLeft, not one page further.
		pages.MoveRight();
		UnityPlayer.Frame();
		pages.MoveLeft();
		UnityPlayer.Frames(20);
		Assert.Equal(page + 5500, pages._movingObject.transform.localPosition.x, 0);
		Assert.Equal(mode == 1 ? dot - 207 : -212f, pages._fillDot.transform.localPosition.x);
	}

	[Fact]
	public void RecordLevelsUnlockByProgressAndOpenTheirScenes()
	{
		// BoosterShop serves only as a host scene for nine generated buttons: each button named n
		// holds a child named lock n and gets RecordLevelPage. With complete_level 6, button 2
		// loses its lock while button 3 keeps it. Buttons 1, 5 and 2 store 30, 120 and 50 in
		// select_level, and button 2 loads Expert2 behind the Loading... overlay.
		Host.Open("BoosterShop", ("complete_level", 6));
		for (int n = 1; n <= 9; n++)
			Scenes.Obj("lock" + n, Scenes.Obj("" + n)).transform.parent.gameObject.AddComponent<RecordLevelPage>();
		UnityPlayer.Frame();
		Assert.Null(GameObject.Find("lock2"));
		Assert.NotNull(GameObject.Find("lock3"));
		Host.Script<RecordLevelPage>("1").RecordBreakLevel();
		Assert.Equal(30, PlayerPrefs.GetInt("select_level"));
		Host.Script<RecordLevelPage>("5").RecordBreakLevel();
		Assert.Equal(120, PlayerPrefs.GetInt("select_level"));
		Host.Script<RecordLevelPage>("2").RecordBreakLevel();
		UnityPlayer.Frame();
		Assert.Contains("Loading...", UnityPlayer.GuiButtons);
		Assert.Equal("Expert2", Host.Scene);
		Assert.Equal(50, PlayerPrefs.GetInt("select_level"));
	}
}
