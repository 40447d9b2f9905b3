// The host's part of the game, done in code as Unity does it from the scene files: the build list,
// and each scene's objects with the names, tags, components and wired fields that the scripts look
// up. Art is left out: sprites, fonts and sounds are blank placeholders.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds every scene of the game in code when UnityPlayer loads it by name, and gives Program
/// helpers for tapping objects.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// These are build indices of LevelN scenes whose course runs toward negative x; BuildLevel
	/// mirrors the layout for them.
	/// </summary>
	public static readonly int[] ReverseLevels = { 4, 6, 9, 14, 20, 23, 24 };
	/// <summary>
	/// These are expert numbers, not build indices; BuildLevel subtracts 30 before it looks them
	/// up, because ExpertN sits at build index 30 + N.
	/// </summary>
	public static readonly int[] ReverseExpertLevels = { 2, 3, 7, 10 };
	public static readonly string[] BuildList = MakeBuildList();

	/// <summary>
	/// LevelN goes to index N (1–28) and ExpertN to 30 + N (31–42). The ten named scenes fill the
	/// free slots 29, 30 and 43–50 in order, so Selection_page is 29, Level_page 30 and EggCar1 50.
	/// named and free must stay the same length so that all 51 slots are filled.
	/// </summary>
	static string[] MakeBuildList()
	{
		string[] list = new string[51];
		list[0] = "Menu";
		for (int n = 1; n <= 28; n++) list[n] = "Level" + n;
		for (int n = 1; n <= 12; n++) list[30 + n] = "Expert" + n;
		string[] named = { "Selection_page", "Level_page", "ExpertMode", "All Shop", "ShopSelection", "CarShop", "GunShop", "BoosterShop", "FuelShop", "EggCar1" };
		int[] free = { 29, 30, 43, 44, 45, 46, 47, 48, 49, 50 };
		for (int i = 0; i < named.Length; i++) list[free[i]] = named[i];
		return list;
	}

	/// <summary>
	/// Returns -1 for a name that is not in the build list, as Array.IndexOf does.
	/// </summary>
	public static int IndexOf(string scene) { return Array.IndexOf(BuildList, scene); }

	/// <summary>A fresh install launched: the build list set, scene 0 loaded and its first frame run.</summary>
	public static void Launch()
	{
		// Build is the callback that constructs a scene's objects whenever UnityPlayer loads that
		// scene by name.
		UnityPlayer.SetBuildList(BuildList, Build);
		// GetPoints is registered as a loadable resource: a prefab with a position tween and a
		// TextMesh.
		UnityPlayer.AddResource("GetPoints", UnityPlayer.Prefab("GetPoints", p => { p.AddComponent<TweenPosition>(); p.AddComponent<TextMesh>(); }));
		UnityPlayer.Reset();
		UnityPlayer.Load(0);
		// This frame runs the Menu scene's first Awake, Start and Update calls.
		UnityPlayer.Frame();
	}

	/// <summary>Loads a scene as the game would, and runs its first frame.</summary>
	public static void Open(string scene)
	{
		SceneManager.LoadScene(scene);
		// Two frames are run because, as in Unity, LoadScene takes effect on the next frame; the
		// second frame is the new scene's first full one.
		UnityPlayer.Frame();
		UnityPlayer.Frame();
	}

	static void Build(string scene)
	{
		// Any name without its own case, meaning every LevelN and ExpertN, falls through to
		// BuildLevel.
		switch (scene)
		{
			case "Menu": BuildMenu(); break;
			case "Selection_page": BuildSelection(); break;
			// The arguments are the button count, buttons per page and the page dot's starting x;
			// the expert page has 12 buttons, 6 per page.
			case "Level_page": BuildLevelPage(28, 7, -246); break;
			case "ExpertMode": BuildLevelPage(12, 6, -212); break;
			case "All Shop": BuildAllShop(); break;
			// The ShopSelection and BoosterShop scenes get only a camera, plus a UI Root with
			// ShopSelection for the first of them.
			case "ShopSelection": MainCamera(); Obj("UI Root").AddComponent<ShopSelection>(); break;
			case "CarShop": BuildCarShop(); break;
			case "GunShop": BuildGunShop(); break;
			case "BoosterShop": MainCamera(); break;
			case "FuelShop": BuildFuelShop(); break;
			case "EggCar1": BuildEndless(); break;
			default: BuildLevel(); break;
		}
	}

	// ---------------------------------------------------------------- helpers

	public static GameObject Obj(string name, GameObject parent = null, string tag = null, float x = 0, float y = 0)
	{
		GameObject go = new GameObject(name);
		// A tag is set only when one is given; otherwise the object keeps its default tag.
		if (tag != null) go.tag = tag;
		// The parent is attached without keeping world position, so x and y are local to the
		// parent and z is always reset to 0.
		if (parent != null) go.transform.SetParent(parent.transform, false);
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	public static UILabel Label(string name, GameObject parent, string tag = null) { return Obj(name, parent, tag).AddComponent<UILabel>(); }

	/// <summary>
	/// The sprite and the button's normal sprite get the same name, so the button starts out
	/// showing that sprite.
	/// </summary>
	static UISprite Button(string name, GameObject parent, string sprite)
	{
		UISprite s = Obj(name, parent).AddComponent<UISprite>();
		s.spriteName = sprite;
		s.gameObject.AddComponent<UIButton>().normalSprite = sprite;
		return s;
	}

	static T Tween<T>(GameObject go) where T : UITweener
	{
		T t = go.AddComponent<T>();
		// Each tween starts disabled, so it does not play until a script starts it.
		t.enabled = false;
		return t;
	}

	/// <summary>A panel that waits off screen and slides in when its tween plays forward.</summary>
	static TweenPosition Board(string name, GameObject parent, string tag = null)
	{
		// The board waits 2000 units below the screen and slides to the origin when its tween
		// plays.
		TweenPosition t = Tween<TweenPosition>(Obj(name, parent, tag, 0, -2000));
		t.from = new Vector3(0, -2000, 0);
		t.to = Vector3.zero;
		return t;
	}

	static GameObject MainCamera()
	{
		// The MainCamera tag is what lets Camera.main find this camera; Press, Release and the
		// level scripts depend on it.
		GameObject cam = Obj("Main Camera", null, "MainCamera");
		cam.transform.position = new Vector3(0, 0, -10);
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>();
		return cam;
	}

	/// <summary>
	/// Pass active false for a button that a script is expected to show later; it starts hidden.
	/// </summary>
	public static GameObject Button3D(string name, GameObject parent, float x, float y, bool active = true)
	{
		GameObject b = Obj(name, parent, null, x, y);
		b.AddComponent<BoxCollider>();
		b.SetActive(active);
		return b;
	}

	static TextMesh Text(string name, GameObject parent) { return Obj(name, parent).AddComponent<TextMesh>(); }

	/// <summary>
	/// A prefab with no setup callback; it is an empty, named object.
	/// </summary>
	static GameObject Blank(string name) { return UnityPlayer.Prefab(name, null); }

	/// <summary>Taps an object as a player does: the mouse pressed on its screen point, a frame, released, a frame.</summary>
	public static void Tap(GameObject target)
	{
		Press(target);
		Release(target);
	}

	public static void Press(GameObject target)
	{
		// The tap goes in as a mouse press at the object's screen point, so it needs a main camera
		// in the current scene.
		UnityPlayer.MouseDown(Camera.main.WorldToScreenPoint(target.transform.position));
		UnityPlayer.Frame();
	}

	public static void Release(GameObject target)
	{
		UnityPlayer.MouseUp(Camera.main.WorldToScreenPoint(target.transform.position));
		UnityPlayer.Frame();
	}

	// ---------------------------------------------------------------- menus

	static void BuildMenu()
	{
		MainCamera();
		GameObject root = Obj("UI Root");
		root.AddComponent<AudioSource>();
		Menu menu = root.AddComponent<Menu>();
		GameObject sound = Obj("Sound", root, "sound_option", -300, -300);
		sound.AddComponent<UISprite>().spriteName = "sound_on";
		sound.AddComponent<UIButton>().normalSprite = "sound_on";
		// All three buttons start at the same point as the Setting button; their tweens lift them
		// 150, 300 and 450 units, so they fan out above it when played.
		menu.sound_button = FoldOut(sound, 150);
		menu.shop_button = FoldOut(Obj("Shop", root, null, -300, -300), 300);
		menu.moreapp_button = FoldOut(Obj("More", root, null, -300, -300), 450);
		menu._setting = Obj("Setting", root, null, -300, -300);
		// The setting gear's rotation tween turns it half a turn, to -180 degrees around z.
		Tween<TweenRotation>(menu._setting).to = new Vector3(0, 0, -180);
		Board("exit_container", root, "exit_container");
		// AdMobManager keeps its first instance across scene loads, so a Menu built again destroys
		// its own extra copy in Awake.
		Obj("UnityAds").AddComponent<UnityAds20>();
		Obj("AdMob").AddComponent<AdMobManager>();
	}

	static GameObject FoldOut(GameObject button, float up)
	{
		TweenPosition t = Tween<TweenPosition>(button);
		t.from = button.transform.localPosition;
		t.to = t.from + new Vector3(0, up, 0);
		return button;
	}

	static void BuildSelection()
	{
		MainCamera();
		GameObject root = Obj("UI Root");
		root.AddComponent<AudioSource>();
		ModeSelection mode = root.AddComponent<ModeSelection>();
		// The font is loaded by name from Resources; art is blank here, so this is only a
		// placeholder.
		mode.myfont = (Font)Resources.Load("PLAYSIR Regular", typeof(Font));
		mode._winText = Board("win_text", root).gameObject;
		mode._skip = Obj("skip", root);
		mode._skip.SetActive(false);
		mode._helpBackground = Obj("help_background", root);
		mode._helpBackground.SetActive(false);
		// The help slides wait 6000 units to the right and tween in to the origin;
		// ChangeTweenValue is called when the slide finishes.
		mode._movingHelp = Obj("help_slides", root, null, 6000, 0);
		TweenPosition slide = Tween<TweenPosition>(mode._movingHelp);
		slide.from = new Vector3(6000, 0, 0);
		slide.to = Vector3.zero;
		slide.onFinished.Add(new EventDelegate(mode.ChangeTweenValue));
	}

	static void BuildLevelPage(int levels, int perPage, float firstDot)
	{
		MainCamera();
		GameObject root = Obj("UI Root");
		root.AddComponent<AudioSource>();
		LevelSound pages = root.AddComponent<LevelSound>();
		pages._movingObject = Obj("levels", root);
		pages.left = Obj("left", root, null, -500);
		pages.right = Obj("right", root, null, 500);
		pages._fillDot = Obj("page_dot", root, null, firstDot, -300);
		for (int n = 1; n <= levels; n++)
		{
			// x = page × 5500 + slot × 700, where page is (n − 1) / perPage and slot is (n − 1) %
			// perPage. For example, n = 9 with 7 per page gives 5500 + 700 = 6200, while level 1
			// is at 0.
			GameObject button = Obj("" + n, pages._movingObject, null, (n - 1) / perPage * 5500 + (n - 1) % perPage * 700);
			button.AddComponent<GoToLevels>();
			// Every button except level 1 gets a lock child named lockN; Program checks lock2
			// after the gift.
			if (n > 1) Obj("lock" + n, button);
		}
		// Back carries the same GoToLevels script as the level buttons.
		Obj("Back", root, null, -600, 300).AddComponent<GoToLevels>();
	}

	// ---------------------------------------------------------------- shops

	static void BuildAllShop()
	{
		MainCamera();
		GameObject root = Obj("UI Root");
		root.AddComponent<AudioSource>();
		// The coin label is found by its avl_coins tag, not by its name.
		Label("coins", root, "avl_coins");
		Board("insufficient_coin_board", root, "insufficient_coin_board");
		Shop shop = root.AddComponent<Shop>();
		shop.free_car = Button("car1", root, "gun_select").gameObject;
		shop.buy_100 = Button("car2", root, "gun_buy").gameObject;
		shop.buy_300 = Button("car3", root, "gun_buy").gameObject;
		shop.buy_500 = Button("car4", root, "gun_buy").gameObject;
		shop._movingObject = Obj("car_strip", root);
		Tween<TweenPosition>(shop._movingObject);
		shop.left = Obj("car_left", root);
		shop.right = Obj("car_right", root);
		// The first view sits in place at x 0, and the other three wait off to the side at 6133;
		// the gun views below use the same layout.
		shop._gunList = Enumerable.Range(0, 4).Select(i => Obj("car_view" + (i + 1), root, null, i == 0 ? 0 : 6133)).ToList();

		// GunShop sits on a child named Guns, while its buttons and labels hang from the UI Root.
		GunShop guns = Obj("Guns", root).AddComponent<GunShop>();
		guns.gun_1 = Button("gun1", root, "gun_buy");
		guns.gun_2 = Button("gun2", root, "gun_buy");
		guns.gun_3 = Button("gun3", root, "gun_buy");
		guns.gun_4 = Button("gun4", root, "gun_buy");
		guns._totalCoins = Label("gun_coins", root);
		guns._totalBullets = Label("bullets", root);
		guns._movingObject = Obj("gun_strip", root);
		guns.left = Obj("gun_left", root);
		guns.right = Obj("gun_right", root);
		guns._gunList = Enumerable.Range(0, 4).Select(i => Obj("gun_view" + (i + 1), root, null, i == 0 ? 0 : 6133)).ToList();
	}

	/// <summary>The not-enough-coins store panel of the 3D shops, with InsufficientCoinInShop.</summary>
	static GameObject Store(TextMesh coins)
	{
		// The store panel starts 20 units low and tweens to the origin. Its handler sits on a
		// separate root object, which holds a reference to the panel.
		GameObject store = Obj("digital_store", null, null, 0, -20);
		TweenPosition slide = Tween<TweenPosition>(store);
		slide.from = new Vector3(0, -20, 0);
		slide.to = Vector3.zero;
		GameObject notice = Obj("store_buttons");
		notice.AddComponent<AudioSource>();
		InsufficientCoinInShop panel = notice.AddComponent<InsufficientCoinInShop>();
		panel._insufficientCoin = store;
		panel._totalCoins = Label("store_coins", notice);
		// The shop's own coin TextMesh is handed to the panel as a field, so both objects refer to
		// the same text.
		panel._totalCoinsInShop = coins;
		return store;
	}

	/// <summary>The showroom: a roller of display stands turned by CircleRotation, the home and Play buttons.</summary>
	static void Showroom(string[] stands)
	{
		GameObject roller = Obj("Roller", null, null, 0, 1.5f);
		// Obj always sets z to 0, so the roller's depth of 5 is set again afterwards;
		// details_trigger below does the same.
		roller.transform.localPosition = new Vector3(0, 1.5f, 5);
		roller.AddComponent<CircleRotation>();
		for (int i = 0; i < stands.Length; i++)
		{
			// Stands are 3 apart starting at -4.5, so four stands sit at -4.5, -1.5, 1.5 and 4.5
			// on the roller.
			GameObject stand = Button3D(stands[i], roller, -4.5f + 3 * i, 0);
			// Each stand has a trigger collider, a fade tween from 0.3 alpha, and a hidden details
			// child.
			stand.GetComponent<BoxCollider>().isTrigger = true;
			Tween<TweenAlpha>(stand).from = 0.3f;
			Obj("details", stand).SetActive(false);
		}
		GameObject details = Button3D("details_trigger", null, 0, 1.5f);
		details.transform.localPosition = new Vector3(0, 6, 5);
		details.AddComponent<ShowDetails>();
		Button3D("home", null, 7, 4);
		Button3D("Play", null, 7, -4);
	}

	static void BuildCarShop()
	{
		MainCamera();
		CarShop shop = Obj("Shop").AddComponent<CarShop>();
		GameObject root = shop.gameObject;
		// Fury gets only select and selected objects, with no cost box or buy button; each other
		// car has a buy button inside its cost box.
		shop._selectFury = Button3D("select_fury", root, -6, -2, false);
		shop._selectedFury = Obj("selected_fury", root, null, -6, -3);
		shop._costBoxHammer = Obj("cost_hammer", root, null, -2, -3);
		shop._buyHammer = Button3D("buy_hammer", shop._costBoxHammer, 0, 0);
		shop._selectHammer = Button3D("select_hammer", root, -2, -2, false);
		shop._selectedHammer = Obj("selected_hammer", root, null, -2, -4);
		shop._costBoxDaster = Obj("cost_daster", root, null, 2, -3);
		shop._buyDaster = Button3D("buy_daster", shop._costBoxDaster, 0, 0);
		shop._selectDaster = Button3D("select_daster", root, 2, -2, false);
		shop._selectedDaster = Obj("selected_daster", root, null, 2, -4);
		shop._costBoxMonster = Obj("cost_monster", root, null, 6, -3);
		shop._buyMonster = Button3D("buy_monster", shop._costBoxMonster, 0, 0);
		shop._selectMonster = Button3D("select_monster", root, 6, -2, false);
		shop._selectedMonster = Obj("selected_monster", root, null, 6, -4);
		// Only Fury's selected marker is left showing; the gun shop hides all four.
		foreach (GameObject marker in new[] { shop._selectedHammer, shop._selectedDaster, shop._selectedMonster }) marker.SetActive(false);
		shop._buyBooster = Button3D("buy_booster", root, -6, 4);
		shop._buyFuel = Button3D("buy_fuel", root, -4, 4);
		shop._availableBooster = Text("boosters", root);
		shop._availableFuel = Text("fuel_units", root);
		shop._availableTotalCoins = Text("coins", root);
		shop._digitalStore = Store(shop._availableTotalCoins);
		Showroom(new[] { "Fury", "Hammer", "Daster", "Monster" });
	}

	static void BuildGunShop()
	{
		MainCamera();
		GunShopNew shop = Obj("Shop").AddComponent<GunShopNew>();
		GameObject root = shop.gameObject;
		string[] guns = { "AR", "Ruger", "Ramington", "Canarry" };
		GameObject[] cost = new GameObject[4], buy = new GameObject[4], select = new GameObject[4], selected = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// The four guns are spaced 4 apart, at x -6, -2, 2 and 6.
			float x = -6 + 4 * i;
			cost[i] = Obj("cost_" + guns[i], root, null, x, -3);
			buy[i] = Button3D("buy_" + guns[i], cost[i], 0, 0);
			select[i] = Button3D("select_" + guns[i], root, x, -2, false);
			selected[i] = Obj("selected_" + guns[i], root, null, x, -4);
			selected[i].SetActive(false);
		}
		// The arrays are filled in the order of guns: AR, Ruger, Ramington, Canarry.
		shop._costBoxAR = cost[0]; shop._costBoxRuger = cost[1]; shop._costBoxRamington = cost[2]; shop._costBoxCanarry = cost[3];
		shop._buyAR = buy[0]; shop._buyRuger = buy[1]; shop._buyRamington = buy[2]; shop._buyCanarry = buy[3];
		shop._selectAR = select[0]; shop._selectRuger = select[1]; shop._selectRamington = select[2]; shop._selectCanarry = select[3];
		shop._selectedAR = selected[0]; shop._selectedRuger = selected[1]; shop._selectedRamington = selected[2]; shop._selectedCanarry = selected[3];
		shop._buyBullet = Button3D("buy_bullets", root, -6, 4);
		shop._availableBullets = Text("bullets", root);
		shop._availableTotalCoins = Text("coins", root);
		shop._digitalStore = Store(shop._availableTotalCoins);
		Showroom(guns);
	}

	static void BuildFuelShop()
	{
		MainCamera();
		FuelShop shop = Obj("UI Root").AddComponent<FuelShop>();
		shop._fuelValue = Label("fuel_value", shop.gameObject);
		shop._totalCoins = Label("coins", shop.gameObject);
		shop._LessCoin = Board("less_coin", shop.gameObject).gameObject;
	}

	// ---------------------------------------------------------------- level play

	/// <summary>A level's UI: HUD, countdown, boards and the labels that LevelDestroy and the others find.</summary>
	static void LevelUI(GameObject cam)
	{
		GameObject ui = Obj("UI Root");
		ui.AddComponent<AudioSource>();
		LevelDestroy level = ui.AddComponent<LevelDestroy>();
		// These labels are found by name; the ones in the next list have a tag equal to their
		// name.
		foreach (string name in new[] { "Your_Score_value", "your_score_val_cmplt", "your_score_val_fail", "stickman_count_value", "bullet_value", "booster_value", "Target_Score_value", "win_msg" })
			Label(name, ui);
		Label("collect_L_coin", ui, "level_collect_coin");
		foreach (string tag in new[] { "lvl_distance", "lvl_complete_time", "lvl_time", "watch_time", "lvl_complete_total_coin", "lvl_complete_coin", "lvl_complete_distance", "total_coins", "lvl_coins" })
			Label(tag, ui, tag);
		level._failTarget = Label("fail_target", ui);
		level._cmpltTarget = Label("complete_target", ui);
		level.lvl_distance_cover = Label("best_score", ui).gameObject;
		level.count_down = Label("count_down", ui).gameObject;
		level.pic = Obj("go_pic", ui).AddComponent<UISprite>().gameObject;
		level.cracker1 = Obj("cracker1", ui).AddComponent<ParticleSystem>();
		level.cracker2 = Obj("cracker2", ui).AddComponent<ParticleSystem>();
		Board("lvl_complete_board", ui, "lvl_complete_board");
		Board("lvl_failed_board", ui, "lvl_failed_board");
		Board("pauseWindow", ui);
		Board("car_indication", ui);
		Board("reward_msg", ui).gameObject.AddComponent<UILabel>();
		// The blacky overlay fades from alpha 0 when its tween plays.
		Tween<TweenAlpha>(Obj("blacky", ui, "blacky")).from = 0;
		Obj("no_ads", ui);
		Obj("niddle", ui, "niddle_rotation");
		Obj("speedNiddleRotation", ui);
		// The fail reason label exists but starts disabled.
		Label("fail_Reason", ui).enabled = false;
		GameObject gauge = Obj("fuel_meter", ui);
		// The fuel gauge's scale tween grows it to 1.2 times its size when played.
		Tween<TweenScale>(gauge).to = new Vector3(1.2f, 1.2f, 1.2f);
		Obj("fuel_fill", gauge).AddComponent<UISprite>();
		// The booster fill starts empty; the fuel fill keeps its default amount.
		Obj("Booster_fill", ui).AddComponent<UISprite>().fillAmount = 0;
		CarHealthBar(ui);
	}

	static void CarHealthBar(GameObject ui)
	{
		GameObject bar = Obj("car_health", ui, "carhealthbar");
		bar.AddComponent<Image>();
		bar.AddComponent<CarReduceHealthBar>();
	}

	static void BuildLevel()
	{
		// Build runs after the scene is already active, so its build index tells which level this
		// is.
		int index = SceneManager.GetActiveScene().buildIndex;
		// Indices above 30 are expert scenes, looked up by 30 less. For example, Expert2 at index
		// 32 gives 2, which is in ReverseExpertLevels; Level4 at index 4 is in ReverseLevels.
		bool reverse = index > 30 ? ReverseExpertLevels.Contains(index - 30) : ReverseLevels.Contains(index);
		// Every course position below is multiplied by ahead, which is -1 on a reverse level, so
		// the layout is mirrored around x 0.
		float ahead = reverse ? -1 : 1;

		GameObject cam = MainCamera();
		cam.AddComponent<LevelCameraMoving>();
		// The pedals are children of the camera and travel with it; the forward pedal's script
		// refers to its own object as fwd.
		LevelFwd throttle = Pedal("forward", cam, 7).AddComponent<LevelFwd>();
		throttle.fwd = throttle.gameObject;
		throttle.FUEL_TANK = FuelTank();
		LevelBwd reverser = Pedal("backward", cam, -7).AddComponent<LevelBwd>();
		reverser.bwd = reverser.gameObject;
		LevelUI(cam);
		// This label comes after LevelUI because the Find needs the UI Root to exist already.
		throttle._fuelAvailable = Label("fuel_available", GameObject.Find("UI Root"));

		CarGenerate cars = Obj("carGenerate").AddComponent<CarGenerate>();
		// These cars are built with endless false, so their bodies are dynamic and they get no
		// CarCrash.
		cars.Car_Type = Enumerable.Range(1, 4).Select(n => Car("car" + n, false)).ToList();
		GunGenerator guns = Obj("gunGenerate", null, null, 0, 1).AddComponent<GunGenerator>();
		guns.Gun_Type = Enumerable.Range(1, 4).Select(n => Blank("gun" + n)).ToList();
		Obj("coinGenerate").AddComponent<LevelCoinGenerator>().coin_quantityprefab = Coin();
		DeadAudio();

		// The ground is 400 wide and centred on 0, so it covers the course in either direction.
		Obj("path1", null, null, 0, -2).AddComponent<BoxCollider2D>().size = new Vector2(400, 1);
		GameObject destination = Obj("destination", null, null, 47 * ahead, 0);
		BoxCollider2D finish = destination.AddComponent<BoxCollider2D>();
		finish.size = new Vector2(4, 10);
		finish.isTrigger = true;
		// On a forward course the layout runs: hurdles 6 behind the start, gift at 10, health at
		// 12, figures 15–33, box 30, drum 36, fuel 40, destination 47, then an obstacle at 60 and
		// a rope at 65 past the finish.
		Obj("huddels", null, null, -6 * ahead, 0).AddComponent<BoxCollider2D>();
		Obj("gift", null, null, 10 * ahead, 0).AddComponent<GiftAmount>().gameObject.AddComponent<BoxCollider2D>();
		Obj("car_health_pickup", null, null, 12 * ahead, 0).AddComponent<GetCarHealth>().gameObject.AddComponent<BoxCollider2D>();
		// Figures start at 15 and are 6 apart; each is a Normal_StickMan with max_bullet 3.
		for (int i = 0; i < 4; i++) Figure(Obj("stickman" + (i + 1), null, null, (15 + 6 * i) * ahead, 0), "Normal_StickMan", 3);
		Obj("box", null, null, 30 * ahead, 0).AddComponent<BoxBlast>().Box_Blast_Particle = Blank("Box_Blast_particle 1");
		Obj("drum", null, null, 36 * ahead, 0).AddComponent<BoxBlast>().Box_Blast_Particle = Blank("drum_blast_particle2");
		Obj("fuel_station", null, null, 40 * ahead, 0).AddComponent<FuelFill>().gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
		Obj("obstacle", null, null, 60 * ahead, 0).AddComponent<OtherObjectLevelfail>().gameObject.AddComponent<BoxCollider2D>();
		Obj("rope_piece", Obj("Rope", null, null, 65 * ahead, 2)).AddComponent<BoxCollider2D>();
	}

	static GameObject Pedal(string name, GameObject cam, float x)
	{
		GameObject pedal = Obj(name, cam);
		// The pedal sits at local depth 10 in front of the camera; its 1.5 × 1.5 2D collider is
		// the area a tap at its screen point lands on.
		pedal.transform.localPosition = new Vector3(x, -3, 10);
		pedal.AddComponent<AudioSource>();
		pedal.AddComponent<BoxCollider2D>().size = new Vector2(1.5f, 1.5f);
		return pedal;
	}

	/// <summary>A car prefab: the root tagged car; its body tagged playercar carries the egg (tagged bombing) and a tyre.</summary>
	static GameObject Car(string name, bool endless)
	{
		return UnityPlayer.Prefab(name, car =>
		{
			car.tag = "car";
			GameObject body = Obj("body", car, "playercar");
			Rigidbody2D rb = body.AddComponent<Rigidbody2D>();
			rb.mass = 500;
			// Cars for the endless run get a kinematic body; level cars are dynamic with a mass of
			// 500.
			rb.isKinematic = endless;
			body.AddComponent<BoxCollider2D>().size = new Vector2(3, 1.5f);
			body.AddComponent<WheelJoint2D>();
			body.AddComponent<WheelJoint2D>();
			body.AddComponent<AudioSource>();
			body.AddComponent<CollectCoin>();
			// The egg rides 1.2 above the body, tagged bombing.
			GameObject egg = Obj("egg", body, "bombing", 0, 1.2f);
			egg.AddComponent<LevelEggCollider>();
			// CarCrash ends the run when the egg touches an object named path1, path2 or
			// endless_path, and the endless roads are named to match.
			if (endless) egg.AddComponent<CarCrash>();
			egg.AddComponent<AudioSource>();
			egg.AddComponent<SpriteRenderer>();
			egg.AddComponent<BoxCollider2D>();
			egg.AddComponent<Rigidbody2D>();
			// BoxBlast reacts to the playercar and tyre_stick_L tags, so both the body and the
			// tyre can blast a box.
			Obj("tyre", body, "tyre_stick_L", 1, -0.7f).AddComponent<BoxCollider2D>();
		});
	}

	static GameObject Coin()
	{
		return UnityPlayer.Prefab("coin", coin =>
		{
			coin.tag = "coin";
			coin.AddComponent<BoxCollider2D>();
			coin.AddComponent<DestroyCoin>();
			coin.AddComponent<AudioSource>();
			coin.AddComponent<CoinAudio>();
		});
	}

	/// <summary>
	/// The fuel tank prefab reuses DestroyCoin and differs from a coin by its fuel_tank tag.
	/// </summary>
	static GameObject FuelTank()
	{
		return UnityPlayer.Prefab("fuel_tank", can =>
		{
			can.tag = "fuel_tank";
			can.AddComponent<BoxCollider2D>();
			can.AddComponent<DestroyCoin>();
		});
	}

	static void DeadAudio()
	{
		// These three audio sources are the ones PlayDeadAudio plays for dead figures and for box
		// and drum blasts.
		PlayDeadAudio sounds = Obj("dead_audio").AddComponent<PlayDeadAudio>();
		sounds._stickmanDeadAudios = Obj("stickman_dead", sounds.gameObject).AddComponent<AudioSource>();
		sounds._boxBlastAudio = Obj("box_blast", sounds.gameObject).AddComponent<AudioSource>();
		sounds._drumBlastAudio = Obj("drum_blast", sounds.gameObject).AddComponent<AudioSource>();
	}

	/// <summary>
	/// There are 13 parts, and their order sets their height in Figure; the names must include
	/// "body", which Figure and Program look up.
	/// </summary>
	public static readonly string[] FigureParts = { "head", "neck", "chest", "body", "hip", "left_arm", "left_finger", "right_arm", "right_finger", "left_leg_up", "left_leg_down", "right_leg_up", "right_leg_down" };

	/// <summary>A stick figure: the root (tag, health, release), thirteen kinematic parts, a health bar.</summary>
	public static GameObject Figure(GameObject root, string tag, int maxBullet)
	{
		root.tag = tag;
		root.AddComponent<KinameticRelease>();
		root.AddComponent<StickmanGetHealth>().max_bullet = maxBullet;
		GameObject blood = Blank("blood");
		for (int i = 0; i < FigureParts.Length; i++)
		{
			string name = FigureParts[i];
			// Parts stack downward 0.15 apart from y 2: head at 2, chest at 1.7, right_leg_down at
			// 2 − 12 × 0.15 = 0.2.
			GameObject part = Obj(name, root, null, 0, 2 - i * 0.15f);
			part.AddComponent<Rigidbody2D>().isKinematic = true;
			// Each sprite is loaded from Resources under the tag's folder and the part's name.
			part.AddComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load(tag + "/" + name, typeof(Sprite));
			part.AddComponent<BoxCollider2D>();
			if (name == "body") part.AddComponent<AudioSource>();
			// Only Normal_StickMan parts get a tween toward red.
			if (tag == "Normal_StickMan") Tween<TweenColor>(part).to = Color.red;
			// The limbs that StickMan names carry it; the other parts score with DetactCollisionStickman,
			// so each hit counts once on the figure's health.
			if (name.EndsWith("_finger") || name.EndsWith("_leg_down")) part.AddComponent<StickMan>().blood = blood;
			else part.AddComponent<DetactCollisionStickman>().blood = blood;
		}
		// The health bar hangs under the body part, so it follows that part.
		GameObject bar = Obj("health_bar", root.transform.Find("body").gameObject);
		bar.AddComponent<RectTransform>();
		bar.AddComponent<Image>();
		bar.AddComponent<HealthBarPositionSet>();
		return root;
	}

	// ---------------------------------------------------------------- endless run

	static void BuildEndless()
	{
		GameObject cam = MainCamera();
		cam.AddComponent<MovingCamera>();
		// The endless run has only a forward pedal, driven by RunPlayer, and no backward pedal.
		RunPlayer throttle = Pedal("forward", cam, 7).AddComponent<RunPlayer>();
		throttle.FUEL_TANK = FuelTank();

		GameObject ui = Obj("UI Root");
		foreach (string name in new[] { "best_score_value", "best_score_value_failboard", "your_score_value_failboard", "your_score_value" }) Label(name, ui);
		Label("end_coin", ui, "end_coin");
		Label("fail_Reason", ui).enabled = false;
		Obj("fuel_fill", Obj("fuel_meter", ui)).AddComponent<UISprite>();
		Obj("niddle", ui, "niddle_rotation");
		// The respawn board holds two GoToLevels buttons, Home and Back.
		GameObject failBoard = Board("respawn", ui, "respawn").gameObject;
		Obj("Home", failBoard, null, -200, -300).AddComponent<GoToLevels>();
		Obj("Back", failBoard, null, 200, -300).AddComponent<GoToLevels>();
		Tween<TweenAlpha>(Obj("blacky", ui, "blacky")).from = 0;
		CarHealthBar(ui);

		CarGenerate cars = Obj("carGenerate").AddComponent<CarGenerate>();
		// Here endless is true: the cars are kinematic and their eggs carry CarCrash.
		cars.Car_Type = Enumerable.Range(1, 4).Select(n => Car("car" + n, true)).ToList();
		DeadAudio();

		GameObject hurdle = UnityPlayer.Prefab("end_huddles", h =>
		{
			h.tag = "end_huddles";
			h.AddComponent<BoxCollider2D>().isTrigger = true;
			h.AddComponent<HuddlesDestroy>();
		});
		// Each road is 100 wide, so path1 centred at 0 spans -50 to 50 and path2 at 100 spans 50
		// to 150, end to end.
		GameObject path1 = Road("path1", 0), path2 = Road("path2", 100);
		// Each road gets a trigger mark at local x 20 (world 20 and 120); its PathChanging holds
		// both roads and the hurdle prefab.
		foreach (GameObject mark in new[] { Obj("path1_mark", path1, null, 20), Obj("path2_mark", path2, null, 20) })
		{
			mark.AddComponent<BoxCollider2D>().isTrigger = true;
			PathChanging changer = mark.AddComponent<PathChanging>();
			changer.huddles = hurdle;
			changer.path1 = path1;
			changer.path2 = path2;
		}
		ObstacleGenerator obstacles = Obj("obstacleGenerate").AddComponent<ObstacleGenerator>();
		// Slots at 30, 60 and 90 shifted by 50 become local -20, 10 and 40 on each road; on path2
		// that is world 80, 110 and 140.
		obstacles.obstacle_Path1pos = new[] { 30, 60, 90 }.Select(x => Obj("obstacle_pos", path1, null, x - 50, 0)).ToList();
		obstacles.obstacle_Path2pos = new[] { 30, 60, 90 }.Select(x => Obj("obstacle_pos", path2, null, x - 50, 0)).ToList();
		obstacles.obstacle0_obj = Enumerable.Range(0, 25).Select(Obstacle).ToList();
		Obj("coinGenerate").AddComponent<CoinGenerator>().coin_quantityprefab = Coin();
		StickManGenerator men = Obj("stickmanGenerate").AddComponent<StickManGenerator>();
		// There are seven kinds in generator order; the Hulk gets max_bullet 6 and the others 3.
		// Prefabs are named stickman0 to stickman6.
		string[] kinds = { "Normal_StickMan", "Normal_StickMan", "Tall_StickMan", "Big_StickMan", "Normal_StickMan", "Hulk_StickMan", "Big_StickMan" };
		men.path1_stickman = kinds.Select((kind, i) => UnityPlayer.Prefab("stickman" + i, root => Figure(root, kind, kind == "Hulk_StickMan" ? 6 : 3))).ToList();
	}

	static GameObject Road(string name, float x)
	{
		GameObject road = Obj(name, null, null, x, -2);
		road.AddComponent<BoxCollider2D>().size = new Vector2(100, 1);
		return road;
	}

	static GameObject Obstacle(int n)
	{
		return UnityPlayer.Prefab("obstacle" + n, o =>
		{
			o.AddComponent<BoxCollider2D>();
			// n % 3 picks the blast type: 0 makes a box and 1 a drum, while 2 leaves a plain
			// collider. For example, obstacle4 is a drum and obstacle5 is plain.
			if (n % 3 == 0) o.AddComponent<EndlessBoxBlast>().Box_Blast_Particle = Blank("Box_Blast_particle 1");
			if (n % 3 == 1) o.AddComponent<EndlessBoxBlast>().Box_Blast_Particle = Blank("drum_blast_particle2");
		});
	}
}
