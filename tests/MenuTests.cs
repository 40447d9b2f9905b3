using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
	static Menu Menu() { return GameObject.Find("UI Root").GetComponent<Menu>(); }

	[Fact]
	public void FirstLaunchSetsTheDefaultsAndPlaysTheMusic()
	{
		Scenes.Launch();
		Assert.Equal(1, PlayerPrefs.GetInt("Gun_unlock_1"));
		Assert.Equal(1, PlayerPrefs.GetInt("SELECTED_GUN"));
		Assert.Equal(1, PlayerPrefs.GetInt("select_car"));
		Assert.Equal("on", PlayerPrefs.GetString("sound"));
		GameObject sound = GameObject.FindWithTag("sound_option");
		Assert.Equal("sound_on", sound.GetComponent<UISprite>().spriteName);
		Assert.Equal("sound_on", sound.GetComponent<UIButton>().normalSprite);
		Assert.True(Menu().GetComponent<AudioSource>().isPlaying);
	}
}
