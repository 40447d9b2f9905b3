/*
 * Plays single levels through the Play driver and checks gameplay rules as seen in static fields,
 * UI labels and PlayerPrefs. These cover the target and countdown, throttle, reverse and booster
 * speeds, fuel use and refills, coins, scoring and car damage, winning, failing, timers, pause,
 * rewards and pickups. Most tests start with Play.Level(mode, level, pairs) and finish the
 * countdown with Play.Countdown. They then feed collisions, triggers and presses and advance
 * frames or seconds before asserting.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// The asserts only hold if each new level starts this static score at zero.
	/// </summary>
	static int Score { get { return DetactCollisionStickman.hittedSpeedScore; } }
	static int Coins { get { return PlayerPrefs.GetInt("total_coin"); } }
	static GameObject Find(string name) { return GameObject.Find(name); }

	[Fact]
	public void LevelStartsWithItsTargetCountdownAndTheSelectedCarAndGun()
	{
		// Level 1 of mode 1 has target 330, shown on both the HUD and the fail board. The
		// countdown reads 3, then 2 after one second and GO after 2.4 s. After 3.1 s loading_wait
		// is set and the countdown label is gone.
		Play.Level(1, 1, ("select_car", 3), ("SELECTED_GUN", 2));
		Assert.Equal("330", Play.Text("Target_Score_value"));
		Assert.Equal("330", Play.Text("fail_target"));
		Assert.Equal("3", Play.Text("count_down"));
		Assert.NotNull(Find("car3(Clone)"));
		Assert.Equal("gun2(Clone)", Find("gunGenerate").transform.GetChild(0).name);
		UnityPlayer.Run(1f);
		Assert.Equal("2", Play.Text("count_down"));
		UnityPlayer.Run(1.4f);
		Assert.Equal("GO", Play.Text("count_down"));
		Assert.False(LevelCameraMoving.loading_wait);
		UnityPlayer.Run(0.7f);
		Assert.True(LevelCameraMoving.loading_wait);
		Assert.Null(Find("count_down"));
		Host.NoErrors();
	}

	/// <summary>
	/// Levels without a target, such as mode 1 level 18 and mode 2 level 11, show 0.
	/// </summary>
	[Theory]
	[InlineData(1, 1, "330")]
	[InlineData(1, 18, "0")]
	[InlineData(2, 4, "1500")]
	[InlineData(2, 11, "0")]
	public void TargetScoreFollowsModeAndLevel(int mode, int level, string target)
	{
		Play.Level(mode, level);
		Assert.Equal(target, Play.Text("Target_Score_value"));
	}

	[Fact]
	public void ThrottleSpeedsUpBoostsOncePerPressAndSlowsOnRelease()
	{
		// A press held from before the countdown ends does not drive: speed stays 0 until the
		// pedal is released and pressed again. After two seconds the speed is about 200 and the
		// camera sits one unit behind the car in x. The booster lifts the speed to about 510 at
		// once, and one second after release it has dropped by about 500.
		Play.Level(1, 1, ("Total_BOOSTER", 1));
		GameObject throttle = Find("forward");
		Scenes.Press(throttle);
		Play.Countdown();
		Assert.Equal(0f, LevelFwd.speed_fwd);
		Scenes.Release(throttle);
		Scenes.Press(throttle);
		UnityPlayer.Run(2f);
		Assert.InRange(LevelFwd.speed_fwd, 195f, 210f);
		Assert.True(Play.Car.transform.position.x > 0.2f);
		Assert.InRange(Find("speedNiddleRotation").transform.localEulerAngles.z, 60f, 66f);
		Assert.Equal(Play.Car.transform.position.x - 1, Camera.main.transform.position.x, 1);

		Play.Ui.GetBooster();
		UnityPlayer.Frame();
		Assert.InRange(LevelFwd.speed_fwd, 500f, 520f);
		UnityPlayer.Run(0.5f);
		float held = LevelFwd.speed_fwd;
		Scenes.Release(throttle);
		UnityPlayer.Run(1f);
		Assert.InRange(LevelFwd.speed_fwd, held - 520f, held - 480f);
	}

	[Fact]
	public void ReversePedalDrivesBackOnAReverseLevel()
	{
		// Level 4 is a reverse level, so the forward pedal leaves speed_fwd at 0. Backward reaches
		// about 300 in three seconds, with the camera one unit to the car's right. Releasing for
		// one second brings the speed to about 100.
		Play.Level(1, 4);
		Play.Countdown();
		Scenes.Press(Find("forward"));
		UnityPlayer.Run(1f);
		Assert.Equal(0f, LevelFwd.speed_fwd);
		Scenes.Release(Find("forward"));
		Scenes.Press(Find("backward"));
		UnityPlayer.Run(3f);
		Assert.InRange(LevelBwd.speed_bwd, 295f, 310f);
		Assert.True(Play.Car.transform.position.x < -0.5f);
		Assert.Equal(Play.Car.transform.position.x + 1, Camera.main.transform.position.x, 1);
		Scenes.Release(Find("backward"));
		UnityPlayer.Run(1f);
		Assert.InRange(LevelBwd.speed_bwd, 95f, 110f);
	}

	[Fact]
	public void FuelBurnsIsToppedUpByCansAndStoredFuelAndEndsTheLevelWhenEmpty()
	{
		// With one stored fuel unit, one idle second burns the gauge to about 0.992. Below 0.3 the
		// meter's TweenScale is enabled and a can spawns more than 4 units ahead. The can adds
		// 0.3, leaves fuel_tank_list and sets fuel_empty_rate to 0. Later the stored unit refills
		// the gauge to near full, so TOTAL_FUEL reads 0. When the gauge empties again the level
		// fails with the out-of-fuel reason, and the fuel_station trigger still refills it to 1.
		Play.Level(1, 1, ("TOTAL_FUEL", 1));
		UISprite fuel = Play.Gauge("fuel_fill");
		Play.Countdown();
		UnityPlayer.Run(1f);
		Assert.InRange(fuel.fillAmount, 0.991f, 0.993f);
		Scenes.Press(Find("forward"));
		Play.Until(() => fuel.fillAmount < 0.3f);
		Assert.True(Find("fuel_meter").GetComponent<TweenScale>().enabled);
		LevelFwd throttle = Host.Script<LevelFwd>("forward");
		Play.Until(() => throttle.fuel_tank_list.Count == 1);
		GameObject can = throttle.fuel_tank_list[0];
		Assert.True(can.transform.position.x > Play.Car.transform.position.x + 4);
		float before = fuel.fillAmount;
		UnityPlayer.Collide2D(Play.Car, can);
		Assert.Equal(before + 0.3f, fuel.fillAmount, 3);
		Assert.Empty(throttle.fuel_tank_list);
		Assert.Equal(0f, LevelFwd.fuel_empty_rate);

		Play.Until(() => PlayerPrefs.GetInt("TOTAL_FUEL") == 0);
		Assert.InRange(fuel.fillAmount, 0.99f, 1f);
		Assert.Equal("0", throttle._fuelAvailable.text);
		Play.Until(() => Play.Failed);
		Assert.Equal(0f, fuel.fillAmount);
		Assert.Equal("Out of Fuel go to shop", Play.Text("fail_Reason"));
		UnityPlayer.Trigger2D(Play.Car, Find("fuel_station"));
		Assert.Equal(1f, fuel.fillAmount);
	}

	[Fact]
	public void CoinsSpawnAheadAreCollectedWithTheirSoundAndGoWhenLeftBehind()
	{
		// Coins spawn at least 10 units ahead of the car. A hit plays the coin's sound and the
		// coin is gone within four frames. Each pickup adds one to total_coin and to the
		// collect_L_coin label while the car plays its own sound. A coin the car passes is removed
		// unpaid by the time the car is beyond x 26. On reverse level 4, coins spawn at least 9
		// units behind the car.
		Play.Level(1, 1);
		Play.Countdown();
		GameObject coin = Find("coin(Clone)");
		Assert.True(coin.transform.position.x >= Play.Car.transform.position.x + 10);
		UnityPlayer.Collide2D(Play.Car, coin);
		Assert.True(coin.GetComponent<AudioSource>().isPlaying);
		UnityPlayer.Frames(4);
		Assert.True(coin == null);
		GameObject second = Find("coin(Clone)");
		UnityPlayer.Collide2D(Play.Car, second);
		Assert.Equal(2, Coins);
		Assert.Equal("2", Play.Text("collect_L_coin"));
		Assert.True(Play.Car.GetComponent<AudioSource>().isPlaying);

		UnityPlayer.Frame();
		GameObject left = Find("coin(Clone)");
		Scenes.Press(Find("forward"));
		Play.Until(() => left == null);
		Assert.True(Play.Car.transform.position.x > 15 + 11);
		Assert.Equal(2, Coins);

		Play.Level(1, 4);
		Play.Countdown();
		Assert.True(Find("coin(Clone)").transform.position.x <= Play.Car.transform.position.x - 9);
	}

	[Fact]
	public void CarHitsScoreOnceReleaseTheFigureAndDamageTheCar()
	{
		// At a speed of 705 or more, a second hit on stickman1 scores nothing: three contacts give
		// 200 points and an all_hitting_count of 2, and the car loses 0.06 health. The hit
		// figure's legs stop being kinematic and its body turns red. A floating 100 label appears
		// and is gone within 0.6 s.
		Play.Level(1, 1);
		Play.Countdown();
		Scenes.Press(Find("forward"));
		Play.Until(() => LevelFwd.speed_fwd >= 705);
		UnityPlayer.Collide2D(Play.Car, Play.Part("stickman1", "body"));
		UnityPlayer.Collide2D(Play.Car, Play.Part("stickman2", "chest"));
		UnityPlayer.Collide2D(Play.Car, Play.Part("stickman1", "head"));
		Assert.Equal(200, Score);
		Assert.Equal(2, KinameticRelease.all_hitting_count);
		Assert.False(Play.Part("stickman1", "left_leg_down").GetComponent<Rigidbody2D>().isKinematic);
		Assert.Equal(0.94f, Play.CarHealth, 3);
		Assert.Equal("100", Find("GetPoints(Clone)").GetComponent<TextMesh>().text);
		Assert.Equal(Color.red, Play.Part("stickman1", "body").GetComponent<SpriteRenderer>().color);
		UnityPlayer.Run(0.6f);
		Assert.Null(Find("GetPoints(Clone)"));
	}

	/// <summary>
	/// For a normal figure, points follow the speed band: 200 gives 0, 300 gives 10, 450.5 and 500
	/// give 30, 650 gives 60 and 750 gives 100. At 750, Big, Tall and Hulk figures give 80, 60 and
	/// 30, and Big at 650 gives 0. Damage is a percentage that depends on figure and car: a normal
	/// figure costs car 1 3% and car 4 0.99%, and a Hulk costs car 1 20%, so health reads 1 -
	/// damage / 100. END_SCORE mirrors the score, and only the Hulk figure is removed within 1.1 s.
	/// </summary>
	[Theory]
	[InlineData("Normal_StickMan", 1, 300f, 10, 3f)]
	[InlineData("Normal_StickMan", 2, 500f, 30, 1.9f)]
	[InlineData("Normal_StickMan", 3, 650f, 60, 1.42f)]
	[InlineData("Normal_StickMan", 4, 750f, 100, 0.99f)]
	[InlineData("Normal_StickMan", 1, 450.5f, 30, 3f)]
	[InlineData("Normal_StickMan", 1, 200f, 0, 3f)]
	[InlineData("Big_StickMan", 2, 750f, 80, 4f)]
	[InlineData("Big_StickMan", 1, 650f, 0, 6f)]
	[InlineData("Tall_StickMan", 3, 750f, 60, 4f)]
	[InlineData("Hulk_StickMan", 1, 750f, 30, 20f)]
	public void CarHitPointsAndDamageFollowSpeedBandFigureAndCar(string figure, int car, float speed, int points, float damage)
	{
		Play.Level(1, 1, ("select_car", car));
		Scenes.Figure(Scenes.Obj("extra", null, null, 5), figure, 3);
		UnityPlayer.Frame();
		LevelFwd.speed_fwd = speed;
		UnityPlayer.Collide2D(Play.Car, Play.Part("extra", "body"));
		Assert.Equal(points, Score);
		Assert.Equal(points, PlayerPrefs.GetInt("END_SCORE"));
		Assert.Equal(1 - damage / 100, Play.CarHealth, 4);
		UnityPlayer.Run(1.1f);
		Assert.Equal(figure == "Hulk_StickMan", Find("extra") == null);
	}

	[Fact]
	public void BulletsScoreEmptyTheHealthBarAndRemoveTheFigureAtMaxBullet()
	{
		// With the default gun, each body or head hit scores 100 and empties a third of the
		// figure's bar. A third bullet, on a finger, adds no points and is removed within a frame.
		// The figure itself goes after about a second.
		Play.Level(1, 1);
		Play.Shoot("stickman1", "body");
		UnityEngine.UI.Image bar = Find("stickman1").GetComponentInChildren<UnityEngine.UI.Image>();
		Assert.Equal(100, Score);
		Assert.Equal(2f / 3, bar.fillAmount, 4);
		Play.Shoot("stickman1", "head");
		Assert.Equal(200, Score);
		Assert.Equal(1f / 3, bar.fillAmount, 4);
		GameObject last = Play.Bullet();
		UnityPlayer.Collide2D(last, Play.Part("stickman1", "left_finger"));
		UnityPlayer.Frame();
		Assert.True(last == null);
		Assert.NotNull(Find("stickman1"));
		UnityPlayer.Run(1.1f);
		Assert.Null(Find("stickman1"));
		Assert.Equal(200, Score);
	}

	/// <summary>
	/// Gun 1 gives 100, 50, 20 and 10 for normal, big, tall and hulk figures. Gun 4 gives 150 for
	/// big and 200 for hulk. Gun 5 scores 0 and leaves the bar full, while every other row takes a
	/// third of it.
	/// </summary>
	[Theory]
	[InlineData(1, "Normal_StickMan", 100)]
	[InlineData(1, "Big_StickMan", 50)]
	[InlineData(1, "Tall_StickMan", 20)]
	[InlineData(1, "Hulk_StickMan", 10)]
	[InlineData(2, "Big_StickMan", 70)]
	[InlineData(3, "Tall_StickMan", 50)]
	[InlineData(4, "Big_StickMan", 150)]
	[InlineData(4, "Hulk_StickMan", 200)]
	[InlineData(5, "Normal_StickMan", 0)]
	public void BulletPointsFollowTheGunAndFigure(int gun, string figure, int points)
	{
		Play.Level(1, 1, ("SELECTED_GUN", gun));
		Scenes.Figure(Scenes.Obj("extra", null, null, 5), figure, 3);
		UnityPlayer.Frame();
		Play.Shoot("extra", "body");
		Assert.Equal(points, Score);
		Assert.Equal(gun == 5 ? 1f : 2f / 3, Find("extra").GetComponentInChildren<UnityEngine.UI.Image>().fillAmount, 4);
	}

	/// <summary>
	/// Shoots the bodies of stickman1 through stickman n once each, 100 points apiece with the
	/// default gun. It then fires the destination trigger and runs a frame so the result is
	/// decided.
	/// </summary>
	static void ReachTheDestinationWith(int hits)
	{
		for (int i = 1; i <= hits; i++) Play.Shoot("stickman" + i, "body");
		UnityPlayer.Trigger2D(Play.Car, Find("destination"));
		UnityPlayer.Frame();
	}

	[Fact]
	public void WinningPaysTheFirstTimeKeepsTheBestAndGoesOn()
	{
		// Four hits make 400, over the 330 target. The win stores 400 under key 1, pays 50 coins
		// and 50 bullets, raises complete_level to 2 and makes the car kinematic. The board then
		// slides in without paying again.
		Play.Level(1, 1);
		Play.Countdown();
		ReachTheDestinationWith(4);
		Assert.True(Play.Won);
		Assert.Equal(400, PlayerPrefs.GetInt("1"));
		Assert.Equal(50, Coins);
		Assert.Equal(50, PlayerPrefs.GetInt("Total_BULLETS"));
		Assert.Equal(2, PlayerPrefs.GetInt("complete_level"));
		Assert.True(Play.Car.GetComponent<Rigidbody2D>().isKinematic);
		UnityPlayer.Run(1.1f);
		Assert.Equal(Vector3.zero, GameObject.FindWithTag("lvl_complete_board").transform.localPosition);
		Assert.Equal(50, Coins);

		// Winning the same level again pays nothing. NextLevel shows an interstitial and loads
		// Level2 with select_level 2, and winning that level with two hits raises complete_level
		// to 3.
		Play.Ui.StuckReplay();
		UnityPlayer.Frames(2);
		Play.Countdown();
		ReachTheDestinationWith(4);
		Assert.True(Play.Won);
		Assert.Equal(50, Coins);
		Play.Ui.NextLevel();
		UnityPlayer.Frames(2);
		Assert.Equal("Level2", Host.Scene);
		Assert.Equal(2, PlayerPrefs.GetInt("select_level"));
		Assert.True(Host.Logged("Interstitial shown"));

		Play.Countdown();
		ReachTheDestinationWith(2);
		Assert.Equal(3, PlayerPrefs.GetInt("complete_level"));
		Assert.Equal(200, Coins);
		Assert.Equal("you won 100 coins", Play.Text("win_msg"));
	}

	/// <summary>
	/// After mode 1 level 28, next returns to Level_page. Mode 2 level 5 moves on to Expert6, and
	/// mode 2 level 12 returns to ExpertMode. The stored select_level is 28, 6 and 12 respectively.
	/// </summary>
	[Theory]
	[InlineData(1, 28, "Level_page", 28)]
	[InlineData(2, 5, "Expert6", 6)]
	[InlineData(2, 12, "ExpertMode", 12)]
	public void NextLevelFollowsTheMode(int mode, int level, string next, int selected)
	{
		Play.Level(mode, level);
		Play.Ui.NextLevel();
		UnityPlayer.Frame();
		Assert.Equal(next, Host.Scene);
		Assert.Equal(selected, PlayerPrefs.GetInt("select_level"));
	}

	[Fact]
	public void ReachingTheDestinationUnderTheTargetFails()
	{
		// Three hits make 300, under 330, so reaching the destination fails and pays nothing, yet
		// 300 is still stored under key 1.
		Play.Level(1, 1);
		Play.Countdown();
		ReachTheDestinationWith(3);
		Assert.False(Play.Won);
		Assert.True(Play.Failed);
		Assert.Equal(300, PlayerPrefs.GetInt("1"));
		Assert.Equal(0, Coins);
	}

	[Fact]
	public void EggOnTheRoadFailsOnceAndReplayHomeAndShopLeave()
	{
		// The egg touching path1 fails the level: the egg is moved to y -1000, and the failed
		// board arrives showing and storing 100. Replay counts second_fail, shows an interstitial
		// and reloads Level1 unfailed. Home and Shop lead to Menu and All Shop.
		Play.Level(1, 1);
		Play.Countdown();
		Play.Shoot("stickman1", "body");
		UnityPlayer.Collide2D(Play.Egg, Find("path1"));
		Assert.Equal(-1000f, Play.Egg.transform.localPosition.y);
		UnityPlayer.Run(1.1f);
		Assert.Equal(Vector3.zero, GameObject.FindWithTag("lvl_failed_board").transform.localPosition);
		Assert.Equal(100, PlayerPrefs.GetInt("1"));
		Assert.Equal("100", Play.Text("your_score_val_fail"));

		Play.Ui.Replay();
		UnityPlayer.Frames(2);
		Assert.Equal(1, PlayerPrefs.GetInt("second_fail"));
		Assert.Equal("Level1", Host.Scene);
		Assert.False(Play.Failed);
		Assert.True(Host.Logged("Interstitial shown"));
		Play.Ui.Home();
		UnityPlayer.Frame();
		Assert.Equal("Menu", Host.Scene);
		Scenes.Open("Level1");
		Play.Ui.Shop();
		UnityPlayer.Frame();
		Assert.Equal("All Shop", Host.Scene);
	}

	/// <summary>
	/// A rope piece hit by the egg fails with an empty reason, and an obstacle hit by the car fails
	/// with Car Crash.
	/// </summary>
	[Theory]
	[InlineData("rope_piece", "egg", "")]
	[InlineData("obstacle", "car", "Car Crash")]
	public void RopeAndObstaclesFailTheLevel(string thing, string by, string reason)
	{
		Play.Level(1, 1);
		Play.Countdown();
		UnityPlayer.Collide2D(by == "egg" ? Play.Egg : Play.Car, Find(thing));
		Assert.True(Play.Failed);
		Assert.Equal(reason, Play.Text("fail_Reason"));
	}

	/// <summary>
	/// Ten seconds after the countdown, mode 1 level 3 (75 s) shows 01 : 05, mode 2 level 9 (50 s)
	/// shows 00 : 40, and level 18 (20 s) shows bare seconds, 10. Running to half a second past the
	/// limit fails with Time Up. Level 1 has no timer, so its label stays empty and nothing fails.
	/// </summary>
	[Theory]
	[InlineData(1, 3, 75f, "01 : 05")]
	[InlineData(1, 18, 20f, "10")]
	[InlineData(2, 9, 50f, "00 : 40")]
	[InlineData(1, 1, 0f, "")]
	public void TimedLevelsCountDownAndFailWithTimeUp(int mode, int level, float seconds, string after10)
	{
		Play.Level(mode, level);
		Play.Countdown();
		UnityPlayer.Run(10f);
		Assert.Equal(after10, Play.Text("watch_time"));
		UnityPlayer.Run(seconds - 9.5f);
		Assert.Equal(seconds > 0, Play.Failed);
		Assert.Equal(seconds > 0 ? "Time Up" : "", Play.Text("fail_Reason"));
	}

	[Fact]
	public void PauseFreezesTimeAndTheTimerUntilRemoved()
	{
		// Pause sets timeScale to 0, brings pauseWindow in and mutes the camera's music. The timer
		// stays frozen until PauseRemove. Replay and home from the pause both restore timeScale 1
		// before changing scene.
		Play.Level(1, 3);
		Play.Countdown();
		Play.Ui.PauseButton();
		UnityPlayer.Run(1.1f);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(Vector3.zero, Find("pauseWindow").transform.localPosition);
		Assert.True(Camera.main.GetComponent<AudioSource>().mute);
		string frozen = Play.Text("watch_time");
		UnityPlayer.Run(3f);
		Assert.Equal(frozen, Play.Text("watch_time"));
		Play.Ui.PauseRemove();
		UnityPlayer.Run(3f);
		Assert.NotEqual(frozen, Play.Text("watch_time"));
		Assert.False(Camera.main.GetComponent<AudioSource>().mute);

		Play.Ui.PauseButton();
		Play.Ui.StuckReplay();
		UnityPlayer.Frames(2);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("Level3", Host.Scene);
		Play.Ui.PauseButton();
		Play.Ui.PauseHome();
		UnityPlayer.Frame();
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("Menu", Host.Scene);
	}

	[Fact]
	public void BoosterIsSpentOnlyInLivePlay()
	{
		// A booster spends one stored unit and fills Booster_fill, which drains to 0.8 in one
		// second. Presses during pause or after the egg failure spend nothing, and with none
		// stored the fill stays 0.
		Play.Level(1, 1, ("Total_BOOSTER", 2));
		Play.Countdown();
		Play.Ui.GetBooster();
		Assert.Equal(1, PlayerPrefs.GetInt("Total_BOOSTER"));
		Assert.Equal("1", Play.Text("booster_value"));
		Assert.Equal(1f, Play.Gauge("Booster_fill").fillAmount);
		UnityPlayer.Run(1f);
		Assert.Equal(0.8f, Play.Gauge("Booster_fill").fillAmount, 2);
		Play.Ui.PauseButton();
		Play.Ui.GetBooster();
		Play.Ui.PauseRemove();
		UnityPlayer.Collide2D(Play.Egg, Find("path1"));
		Play.Ui.GetBooster();
		Assert.Equal(1, PlayerPrefs.GetInt("Total_BOOSTER"));

		Play.Level(1, 1);
		Play.Countdown();
		Play.Ui.GetBooster();
		Assert.Equal(0f, Play.Gauge("Booster_fill").fillAmount);
	}

	[Fact]
	public void WatchVideoPaysAndShowsThePopup()
	{
		// The in-level video pays 50 coins once, shows its message and clears reward_popup; a
		// second call pays nothing.
		Play.Level(1, 1);
		Play.Countdown();
		Play.Ui.WatchVideo();
		UnityPlayer.Frame();
		Assert.Equal(50, Coins);
		Assert.Equal("you won 50 coins", Play.Text("reward_msg"));
		Assert.True(Find("reward_msg").GetComponent<TweenPosition>().enabled);
		Assert.False(UnityAds20.reward_popup);
		Play.Ui.WatchVideo();
		UnityPlayer.Frame();
		Assert.Equal(50, Coins);
	}

	[Fact]
	public void ShareSendsTheShareIntent()
	{
		// Share is checked only through the Android intent calls written to the host log.
		Play.Level(1, 1);
		Play.Ui.Share();
		Assert.True(Host.Logged("Android android.content.Intent.setAction(android.content.Intent.ACTION_SEND)"));
		Assert.True(Host.Logged("putExtra(android.content.Intent.EXTRA_SUBJECT, Stickman Dismount and Annihilate)"));
		Assert.True(Host.Logged("currentActivity.startActivity(android.content.Intent)"));
	}

	[Fact]
	public void BoxesAndDrumsBlastWithTheirSounds()
	{
		// A bullet on a drum and the car on a box each remove the object, spawn its particle clone
		// and play its sound. A figure hit plays stickman_dead, and the drum particles are gone
		// within 2 s.
		Play.Level(1, 1);
		GameObject bullet = Play.Bullet();
		UnityPlayer.Collide2D(bullet, Find("drum"));
		UnityPlayer.Collide2D(Play.Car, Find("box"));
		UnityPlayer.Frame();
		Assert.True(bullet == null);
		Assert.Null(Find("drum"));
		Assert.Null(Find("box"));
		Assert.NotNull(Find("drum_blast_particle2(Clone)"));
		Assert.NotNull(Find("Box_Blast_particle 1(Clone)"));
		Assert.True(Find("drum_blast").GetComponent<AudioSource>().isPlaying);
		Assert.True(Find("box_blast").GetComponent<AudioSource>().isPlaying);
		UnityPlayer.Collide2D(Play.Car, Play.Part("stickman1", "body"));
		UnityPlayer.Frame();
		Assert.True(Find("stickman_dead").GetComponent<AudioSource>().isPlaying);
		UnityPlayer.Run(2f);
		Assert.Null(Find("drum_blast_particle2(Clone)"));
	}

	[Fact]
	public void GiftPaysOnceAndTheHealthPickupRefillsTheCar()
	{
		// The gift pays 100 coins with a floating message and is then removed. A figure hit takes
		// health to 0.97, and the pickup restores it to 1 and is removed. With complete_level 3,
		// level 1 has no gift.
		Play.Level(1, 1);
		UnityPlayer.Collide2D(Play.Car, Find("gift"));
		Assert.Equal("You win 100 coins", Find("GetPoints(Clone)").GetComponent<TextMesh>().text);
		Assert.Equal(100, Coins);
		UnityPlayer.Frame();
		Assert.Null(Find("gift"));
		UnityPlayer.Collide2D(Play.Car, Play.Part("stickman1", "body"));
		Assert.Equal(0.97f, Play.CarHealth, 3);
		UnityPlayer.Collide2D(Play.Car, Find("car_health_pickup"));
		UnityPlayer.Frame();
		Assert.Equal(1f, Play.CarHealth);
		Assert.Null(Find("car_health_pickup"));

		Play.Level(1, 1, ("complete_level", 3));
		Assert.Null(Find("gift"));
	}
}
