/*
 * Drives the main menu through its Menu script: first-launch defaults, the saved sound toggle, the
 * folding settings buttons, the exit prompt, scene and page links, and the rewarded video. Each
 * test starts with Scenes.Launch. It then checks PlayerPrefs, button sprites, positions and the
 * host log, where OpenURL, Quit, leaderboard and ad calls appear.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
	static Menu Menu() { return Host.Script<Menu>("UI Root"); }
	static GameObject SoundButton() { return GameObject.FindWithTag("sound_option"); }

	[Fact]
	public void FirstLaunchSetsTheDefaultsAndPlaysTheMusic()
	{
		Scenes.Launch();
		Assert.Equal(1, PlayerPrefs.GetInt("Gun_unlock_1"));
		Assert.Equal(1, PlayerPrefs.GetInt("SELECTED_GUN"));
		Assert.Equal(1, PlayerPrefs.GetInt("select_car"));
		Assert.Equal("on", PlayerPrefs.GetString("sound"));
		Assert.Equal("sound_on", SoundButton().GetComponent<UISprite>().spriteName);
		Assert.Equal("sound_on", SoundButton().GetComponent<UIButton>().normalSprite);
		Assert.True(Menu().GetComponent<AudioSource>().isPlaying);
		Host.NoErrors();
	}

	[Fact]
	public void SoundToggleIsSavedAndShownOnTheNextVisit()
	{
		Scenes.Launch();
		Menu().Sound();
		Assert.Equal("off", PlayerPrefs.GetString("sound"));
		Assert.Equal("sound_off", SoundButton().GetComponent<UISprite>().spriteName);
		Assert.False(Menu().GetComponent<AudioSource>().isPlaying);

		Scenes.Open("Menu");
		Assert.Equal("sound_off", SoundButton().GetComponent<UIButton>().normalSprite);
		Assert.False(Menu().GetComponent<AudioSource>().isPlaying);
		Menu().Sound();
		Assert.Equal("on", PlayerPrefs.GetString("sound"));
		Assert.Equal("sound_on", SoundButton().GetComponent<UISprite>().spriteName);
		Assert.True(Menu().GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void SettingFoldsTheButtonsOutAndBackIn()
	{
		Scenes.Launch();
		GameObject shop = GameObject.Find("Shop");
		Vector3 folded = shop.transform.localPosition;
		Menu().Setting();
		UnityPlayer.Run(1.1f);
		Assert.Equal(folded + new Vector3(0, 300, 0), shop.transform.localPosition);
		Assert.Equal(folded + new Vector3(0, 150, 0), SoundButton().transform.localPosition);
		Assert.Equal(180f, GameObject.Find("Setting").transform.localEulerAngles.z, 1);
		Menu().Setting();
		UnityPlayer.Run(1.1f);
		Assert.Equal(folded, shop.transform.localPosition);
		Assert.Equal(0f, GameObject.Find("Setting").transform.localEulerAngles.z, 1);
	}

	[Fact]
	public void ExitPromptBlocksTheButtonsUntilNoAndYesQuits()
	{
		Scenes.Launch();
		UnityPlayer.KeyDown(KeyCode.Escape);
		UnityPlayer.Run(1.1f);
		Assert.Equal(Vector3.zero, GameObject.Find("exit_container").transform.localPosition);
		Menu().Play();
		Menu().More();
		Menu().Setting();
		UnityPlayer.Frame();
		Assert.Equal("Menu", Host.Scene);
		Assert.False(Host.Logged("OpenURL"));
		Assert.False(GameObject.Find("Shop").GetComponent<TweenPosition>().enabled);

		Menu().No();
		UnityPlayer.Run(1.1f);
		Assert.Equal(new Vector3(0, -2000, 0), GameObject.Find("exit_container").transform.localPosition);
		Menu().MenuExit();
		Menu().Yes();
		Assert.True(Host.Logged("Application.Quit"));
	}

	[Fact]
	public void PlayAndShopOpenTheirScenes()
	{
		Scenes.Launch();
		Menu().Play();
		UnityPlayer.Frame();
		Assert.Equal("Selection_page", Host.Scene);
		Scenes.Open("Menu");
		Menu().Shop();
		UnityPlayer.Frame();
		Assert.Equal("All Shop", Host.Scene);
	}

	[Fact]
	public void MoreRateItAndPrivacyPolicyOpenTheirPages()
	{
		Scenes.Launch();
		Menu().More();
		Menu().RateIt();
		Menu().PrivacyPolicy();
		Assert.True(Host.Logged("OpenURL https://play.google.com/store/apps/developer?id=Sample+Studio"));
		Assert.True(Host.Logged("OpenURL https://play.google.com/store/apps/details?id=" + Application.identifier));
		Assert.True(Host.Logged("OpenURL https://privacy.example/policy/"));
	}

	[Fact]
	public void WhereIMShowsTheLeaderboards()
	{
		Scenes.Launch();
		Menu().MenuExit();
		Menu().WhereIM();
		Assert.False(Host.Logged("Leaderboards"));
		Menu().No();
		Menu().WhereIM();
		Assert.True(Host.Logged("Leaderboards: none"));
	}

	[Fact]
	public void GettingPaysTheRewardedVideo()
	{
		Scenes.Launch();
		Menu().Getting();
		Assert.True(Host.Logged("Advertisement.Show rewardedVideo"));
		Assert.Equal(50, PlayerPrefs.GetInt("total_coin"));
		Scenes.Open("Menu");
		Menu().Getting();
		Assert.Equal(100, PlayerPrefs.GetInt("total_coin"));

		Menu().Play();
		UnityPlayer.Frames(2);
		Host.Script<ModeSelection>("UI Root").Levels();
		UnityPlayer.Frames(2);
		Host.Script<GoToLevels>("1").SelectLevels();
		UnityPlayer.Frames(2);
		Assert.Equal("Level1", Host.Scene);
		Assert.False(GameObject.Find("reward_msg").GetComponent<TweenPosition>().enabled);
	}
}
