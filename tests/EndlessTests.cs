using System.Linq;
using UnityEngine;
using Xunit;

public class EndlessTests
{
	static GameObject Find(string name) { return GameObject.Find(name); }
	static int Score { get { return PlayerPrefs.GetInt("END_SCORE"); } }

	/// <summary>
	/// Prefs are written before Selection_page opens, then endless mode is chosen there; the two
	/// frames give the level scene time to load before anything is checked.
	/// </summary>
	static void StartRun(params (string key, int value)[] prefs)
	{
		Host.Open("Selection_page", prefs);
		Host.Script<ModeSelection>("UI Root").EndLess();
		UnityPlayer.Frames(2);
	}

	static void SpeedUpTo(float speed)
	{
		Scenes.Press(Find("forward"));
		Play.Until(() => RunPlayer.speed_fwd >= speed);
	}

	/// <summary>
	/// Always takes the first figure on path1 and hits its body, so the score it gives depends on
	/// the current speed.
	/// </summary>
	static void HitTheNextStickman()
	{
		GameObject figure = Host.Script<StickManGenerator>("stickmanGenerate")._path1GeneratedMan[0];
		UnityPlayer.Collide2D(Play.Car, figure.transform.Find("body").gameObject);
		UnityPlayer.Frame();
	}

	[Fact]
	public void EndlessRunDrivesRecyclesTheRoadAndScoresHits()
	{
		// Respawn_SCORE is preset, but the run must still start with END_SCORE at zero.
		StartRun(("Respawn_SCORE", 90));
		Assert.Equal("EggCar1", Host.Scene);
		Assert.Equal(0, Score);
		Assert.True(Play.Car.GetComponent<Rigidbody2D>().isKinematic);
		// 3.1 seconds covers the three-second countdown; the car stays kinematic until it ends.
		UnityPlayer.Run(3.1f);
		Assert.False(Play.Car.GetComponent<Rigidbody2D>().isKinematic);
		// Coins spawn at least 15 units ahead of the car.
		Assert.True(Find("coin(Clone)").transform.position.x >= Play.Car.transform.position.x + 15);
		GameObject firstFigure = Host.Script<StickManGenerator>("stickmanGenerate")._path1GeneratedMan[0];
		Assert.Equal(20f, firstFigure.transform.position.x, 1);

		SpeedUpTo(720);
		Assert.True(Play.Car.transform.position.x > 5);
		// In endless mode the camera leads the car by one unit.
		Assert.Equal(Play.Car.transform.position.x + 1, Camera.main.transform.position.x, 1);
		HitTheNextStickman();
		// At a speed of 720 or more a body hit is worth at least 30 points, and the label mirrors
		// END_SCORE.
		Assert.True(Score >= 30);
		Assert.Equal("" + Score, Play.Text("your_score_value"));

		// Passing path2_mark moves path1 forward to x = 200 and pushes every path1 obstacle past x
		// = 100.
		UnityPlayer.Trigger2D(Play.Car, Find("path2_mark"));
		UnityPlayer.Frame();
		Assert.Equal(200f, Find("path1").transform.position.x);
		Assert.True(Host.Script<ObstacleGenerator>("obstacleGenerate")._path1Object.All(o => o.transform.position.x > 100));
		GameObject hurdle = GameObject.FindWithTag("end_huddles");
		// The end hurdle sits about 4 units behind the car, and touching it removes it.
		Assert.Equal(Play.Car.transform.position.x - 4, hurdle.transform.position.x, 0);
		UnityPlayer.Trigger2D(Play.Car, hurdle);
		UnityPlayer.Frame();
		Assert.Null(GameObject.FindWithTag("end_huddles"));

		StickManGenerator men = Host.Script<StickManGenerator>("stickmanGenerate");
		// The replacement figure spawns 20 units ahead of the car and is destroyed once the car is
		// more than 10 units past it.
		Play.Until(() => men._path1GeneratedMan.Count == 1 && men._path1GeneratedMan[0] != firstFigure);
		GameObject next = men._path1GeneratedMan[0];
		float at = next.transform.position.x;
		Assert.Equal(Play.Car.transform.position.x + 20, at, 0);
		Play.Until(() => next == null);
		Assert.True(Play.Car.transform.position.x > at + 10);
		Host.NoErrors();
	}

	[Fact]
	public void CrashEndsTheRunKeepsTheBestAndTheNextRunStartsFromZero()
	{
		// END_TOP starts at 20, below the 30 or more the hit scores, so the crash has to raise it.
		StartRun(("END_TOP", 20));
		UnityPlayer.Run(3.1f);
		SpeedUpTo(720);
		HitTheNextStickman();
		int score = Score;
		UnityPlayer.Collide2D(Play.Egg, Find("path1"));
		UnityPlayer.Frame();
		Assert.True(LevelEggCollider.isEndlessFail);
		Assert.Equal(score, PlayerPrefs.GetInt("END_TOP"));
		Assert.Equal("" + score, Play.Text("best_score_value_failboard"));
		Assert.Equal("" + score, Play.Text("your_score_value_failboard"));
		Assert.Equal("" + PlayerPrefs.GetInt("total_coin"), Play.Text("end_coin"));
		Assert.Null(Find("coin(Clone)"));
		UnityPlayer.Collide2D(Play.Egg, Find("path2"));
		// 1.1 seconds lets the fail board tween finish; after that, speed must stay frozen.
		UnityPlayer.Run(1.1f);
		Assert.Equal(Vector3.zero, GameObject.FindWithTag("respawn").transform.localPosition);
		float speed = RunPlayer.speed_fwd;
		UnityPlayer.Run(1f);
		Assert.Equal(speed, RunPlayer.speed_fwd);

		Host.Script<GoToLevels>("Back").Back();
		UnityPlayer.Frames(2);
		Assert.Equal("Selection_page", Host.Scene);
		Host.Script<ModeSelection>("UI Root").EndLess();
		UnityPlayer.Frames(2);
		// A new run starts from zero, and crashing at zero leaves the better END_TOP alone; the
		// score is reported only once across both runs.
		Assert.Equal(0, Score);
		UnityPlayer.Collide2D(Play.Egg, Find("path1"));
		UnityPlayer.Frame();
		Assert.Equal(score, PlayerPrefs.GetInt("END_TOP"));
		Assert.Equal(1, UnityPlayer.Log.Count(line => line.StartsWith("Social.ReportScore")));

		Host.Script<GoToLevels>("Home").Home();
		UnityPlayer.Frame();
		Assert.Equal("Menu", Host.Scene);
		Host.Script<Menu>("UI Root").WhereIM();
		Assert.True(Host.Logged("LEADERBOARD_ID_PLACEHOLDER: " + score));
		Host.NoErrors();
	}

	[Fact]
	public void EmptyFuelGaugeEndsTheRun()
	{
		StartRun();
		UnityPlayer.Run(3.1f);
		RunPlayer throttle = Host.Script<RunPlayer>("forward");
		Scenes.Press(Find("forward"));
		// Waits until exactly one fuel can exists. Picking it up clears the list, yet the gauge
		// still runs dry and ends the run.
		Play.Until(() => throttle.fuel_tank_list.Count == 1);
		Assert.True(Play.Gauge("fuel_fill").fillAmount < 0.2f);
		UnityPlayer.Collide2D(Play.Car, throttle.fuel_tank_list[0]);
		Assert.Empty(throttle.fuel_tank_list);
		Play.Until(() => LevelEggCollider.isEndlessFail);
		Assert.Equal(0f, Play.Gauge("fuel_fill").fillAmount);
	}

	[Fact]
	public void EndlessBoxesAndDrumsBlast()
	{
		StartRun();
		ObstacleGenerator obstacles = Host.Script<ObstacleGenerator>("obstacleGenerate");
		// obstacle0_obj holds the box at index 0 and the drum at index 1; one is hit by the car
		// and the other by a bullet.
		GameObject drum = Object.Instantiate(obstacles.obstacle0_obj[1], new Vector3(30, 0, 0), Quaternion.identity);
		GameObject box = Object.Instantiate(obstacles.obstacle0_obj[0], new Vector3(35, 0, 0), Quaternion.identity);
		UnityPlayer.Frame();
		UnityPlayer.Collide2D(Play.Car, drum);
		UnityPlayer.Collide2D(Play.Bullet(), box);
		UnityPlayer.Frame();
		Assert.True(drum == null && box == null);
		Assert.True(Find("box_blast").GetComponent<AudioSource>().isPlaying);
		Assert.True(Find("drum_blast").GetComponent<AudioSource>().isPlaying);
		Assert.NotNull(Find("drum_blast_particle2(Clone)"));
	}

	[Fact]
	public void EggDistanceRunSavesABetterDistanceAndRestarts()
	{
		// distance starts at 12. The strong first push raises it to 15; the weaker second push
		// must not lower it.
		Host.Open("BoosterShop", ("distance", 12));
		for (int run = 0; run < 2; run++)
		{
			GameObject car = Scenes.Obj("car");
			for (int i = 0; i < 3; i++) Scenes.Obj("part" + i, car);
			// Only the third part carries ApplyingForce.
			car.transform.GetChild(2).gameObject.AddComponent<ApplyingForce>();
			Scenes.Obj("egg", car, null, 0, 1).AddComponent<EggCollider>();
			GameObject road = Scenes.Obj("path2", null, null, 0, -1);
			UnityPlayer.Frame();
			car.AddComponent<Rigidbody2D>().AddForce(new Vector2(run == 0 ? 15 : 8, 0), ForceMode2D.Impulse);
			UnityPlayer.Run(1f);
			UnityPlayer.Collide2D(Find("egg"), road);
			UnityPlayer.Frame();
			Assert.Equal(15, PlayerPrefs.GetInt("distance"));
			Assert.Null(Find("car"));
			// Each egg landing reloads BoosterShop, so the count is the opening load plus one per
			// run.
			Assert.Equal(run + 2, UnityPlayer.Log.Count(line => line.StartsWith("Scene loaded: BoosterShop")));
		}
	}
}
