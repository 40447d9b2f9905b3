/*
 * Covers the shop scenes: the hub, All Shop cars and carousel, the tap-driven car and gun shops,
 * the fuel shop, the insufficient-coin notice and the 3D showroom. Tests preset total_coin, call
 * scripts or tap objects, then compare coins, bullets and selections in PlayerPrefs with sprite
 * names and board positions. Most boards slide in to y 0 and out to -2000 in about a second.
 */
using UnityEngine;
using Xunit;

public class ShopTests
{
	static int Coins { get { return PlayerPrefs.GetInt("total_coin"); } }
	static int Bullets { get { return PlayerPrefs.GetInt("Total_BULLETS"); } }
	static GameObject Find(string name) { return GameObject.Find(name); }
	static string Sprite(string name) { return Find(name).GetComponent<UISprite>().spriteName; }
	static float BoardY(string name) { return Find(name).transform.localPosition.y; }

	/// <summary>
	/// The hub's buttons are called by name: Home leads to Menu, and the others lead to their own
	/// shop scenes.
	/// </summary>
	[Theory]
	[InlineData("CarShop", "CarShop")]
	[InlineData("GunShop", "GunShop")]
	[InlineData("BoosterShop", "BoosterShop")]
	[InlineData("FuelShop", "FuelShop")]
	[InlineData("Home", "Menu")]
	public void ShopHubOpensEachShop(string button, string scene)
	{
		Host.Open("ShopSelection");
		typeof(ShopSelection).GetMethod(button).Invoke(Host.Script<ShopSelection>("UI Root"), null);
		UnityPlayer.Frames(2);
		Assert.Equal(scene, Host.Scene);
		Host.NoErrors();
	}

	[Fact]
	public void AllShopCarsAreBoughtThenSelected()
	{
		// Car2 costs 300 (1400 to 1100) and only unlocks, storing 2 in car_unlock2; a second press
		// selects it. Car4 is refused at 1100, and the board shows the balance until Cancel. Car3
		// costs 1000, leaving 100, and CarFree selects car 1. The choice survives a reopen, and
		// Return goes back to ShopSelection.
		Host.Open("All Shop", ("total_coin", 1400));
		Shop shop = Host.Script<Shop>("UI Root");
		shop.Car2();
		Assert.Equal(1100, Coins);
		Assert.Equal(2, PlayerPrefs.GetInt("car_unlock2"));
		Assert.Equal(1, PlayerPrefs.GetInt("select_car"));
		Assert.Equal("gun_select", Sprite("car2"));
		shop.Car2();
		Assert.Equal(2, PlayerPrefs.GetInt("select_car"));
		Assert.Equal("gun_selected", Sprite("car2"));
		Assert.Equal("gun_select", Sprite("car1"));

		shop.Car4();
		UnityPlayer.Run(1.1f);
		Assert.Equal(1100, Coins);
		Assert.Equal(0f, BoardY("insufficient_coin_board"));
		Assert.Equal("1100", GameObject.FindWithTag("avl_coins").GetComponent<UILabel>().text);
		shop.Cancel();
		UnityPlayer.Run(1.1f);
		Assert.Equal(-2000f, BoardY("insufficient_coin_board"));

		shop.Car3();
		shop.CarFree();
		Assert.Equal(100, Coins);
		Assert.Equal(1, PlayerPrefs.GetInt("select_car"));
		Assert.Equal("gun_select", Sprite("car2"));
		Assert.Equal("gun_select", Sprite("car3"));
		Scenes.Open("All Shop");
		Assert.Equal("gun_selected", Sprite("car1"));
		Assert.Equal("gun_select", Sprite("car3"));
		shop = Host.Script<Shop>("UI Root");
		shop.Return();
		UnityPlayer.Frame();
		Assert.Equal("ShopSelection", Host.Scene);
	}

	[Fact]
	public void AllShopCarouselMovesAndHidesItsArrows()
	{
		// Each car step shifts the list by 6133 and stores CarPosition. A page move is 6000, so
		// after LeftSideMove the page sits at -6000 and GetValue aims the tween at -12000. Two
		// PressRight reach -18000, the last page, which hides the right arrow.
		Host.Open("All Shop");
		Shop shop = Host.Script<Shop>("UI Root");
		Assert.False(shop.left.activeSelf);
		shop.ChangeCarIncrease();
		shop.ChangeCarIncrease();
		Assert.Equal(2, PlayerPrefs.GetInt("CarPosition"));
		Assert.Equal(-6133f, shop._gunList[1].transform.localPosition.x);
		Assert.Equal(0f, shop._gunList[2].transform.localPosition.x);
		shop.ChangeCarDecrease();
		Assert.Equal(0f, shop._gunList[1].transform.localPosition.x);
		Assert.Equal(6133f, shop._gunList[2].transform.localPosition.x);

		shop.LeftSideMove();
		UnityPlayer.Run(1.1f);
		Assert.Equal(-6000f, shop._movingObject.transform.localPosition.x);
		Assert.True(shop.left.activeSelf);
		shop.GetValue();
		Assert.Equal(-12000f, shop._movingObject.GetComponent<TweenPosition>().to.x);

		for (int page = 0; page < 2; page++) shop.PressRight();
		UnityPlayer.Frame();
		Assert.Equal(-18000f, shop._movingObject.transform.localPosition.x);
		Assert.False(shop.right.activeSelf);
		shop.PressLeft();
		UnityPlayer.Frame();
		Assert.True(shop.right.activeSelf);
	}

	[Fact]
	public void CarShopTapsBuySelectAndBuyBoostersAndFuel()
	{
		// With 2050 coins, Hammer costs 200 and its cost label goes. Selecting it stores 2 and
		// offers fury again. A booster and a fuel unit cost 100 together, and Monster costs 1500,
		// leaving 250. A refused Daster purchase blocks the next buy until the notice is
		// cancelled, after which a booster costs 50.
		Host.Open("CarShop", ("total_coin", 2050));
		Scenes.Tap(Find("buy_hammer"));
		Assert.Equal(1850, Coins);
		Assert.Null(Find("cost_hammer"));
		Scenes.Tap(Find("select_hammer"));
		Assert.Equal(2, PlayerPrefs.GetInt("select_car"));
		Assert.NotNull(Find("selected_hammer"));
		Assert.NotNull(Find("select_fury"));
		Scenes.Tap(Find("buy_booster"));
		Scenes.Tap(Find("buy_fuel"));
		Assert.Equal(1750, Coins);
		Assert.Equal(1, PlayerPrefs.GetInt("Total_BOOSTER"));
		Assert.Equal("1", Find("fuel_units").GetComponent<TextMesh>().text);
		Scenes.Tap(Find("buy_monster"));
		Assert.Equal("250", Find("coins").GetComponent<TextMesh>().text);
		Scenes.Tap(Find("select_fury"));
		Assert.Equal(1, PlayerPrefs.GetInt("select_car"));
		Assert.NotNull(Find("select_monster"));
		Assert.NotNull(Find("select_hammer"));

		Scenes.Tap(Find("buy_daster"));
		Assert.False(InsufficientCoinInShop._noCoinOn);
		Scenes.Tap(Find("buy_booster"));
		Assert.Equal(250, Coins);
		Host.Script<InsufficientCoinInShop>("store_buttons").Cancel();
		Scenes.Tap(Find("buy_booster"));
		Assert.Equal(200, Coins);
	}

	[Fact]
	public void GunShopBuysEquipsAndSellsBullets()
	{
		// Gun 2 costs 500 and adds 20 bullets, and a second call equips it. BuyBullets trades 10
		// coins for 10 bullets. Gun 4 is refused at 500, and NoSelectGun stores 0 and clears gun
		// 2's sprite. One gun step shifts the list by -6133, and three PressRight reach the end.
		Host.Open("All Shop", ("total_coin", 1010));
		GunShop guns = Host.Script<GunShop>("Guns");
		Assert.Equal("gun_selected", guns.gun_1.spriteName);
		guns.Gun_2_Buy();
		Assert.Equal(510, Coins);
		Assert.Equal(20, Bullets);
		Assert.Equal(1, PlayerPrefs.GetInt("SELECTED_GUN"));
		guns.Gun_2_Buy();
		Assert.Equal(2, PlayerPrefs.GetInt("SELECTED_GUN"));
		Assert.Equal("gun_selected", guns.gun_2.spriteName);
		Assert.Equal("gun_select", guns.gun_1.spriteName);
		guns.BuyBullets();
		Assert.Equal(500, Coins);
		Assert.Equal("30", guns._totalBullets.text);

		guns.Gun_4_Buy();
		UnityPlayer.Run(1.1f);
		Assert.Equal(500, Coins);
		Assert.Equal(0f, BoardY("insufficient_coin_board"));
		guns.DeActiveNoCoinBoard();
		guns.NoSelectGun();
		Assert.Equal(0, PlayerPrefs.GetInt("SELECTED_GUN"));
		Assert.Equal("gun_select", guns.gun_2.spriteName);

		guns.ChangeGunIncrease();
		Assert.Equal(-6133f, guns._gunList[0].transform.localPosition.x);
		for (int i = 0; i < 3; i++) guns.PressRight();
		UnityPlayer.Frame();
		Assert.False(guns.right.activeSelf);
		Assert.True(guns.left.activeSelf);
	}

	[Fact]
	public void GunShopTapsBuySelectAndBuyBullets()
	{
		// Starting without gun 1, buying AR equips it with 10 bullets. AR and Ruger together cost
		// 400, and Ruger adds 20 bullets and is equipped once selected. Ramington costs 800 and
		// adds 30 bullets. A refused Canarry blocks bullet buys until Cancel, after which 10
		// bullets cost 10.
		Host.Open("GunShop", ("total_coin", 1220), ("Gun_unlock_1", 0), ("SELECTED_GUN", 0));
		Scenes.Tap(Find("buy_AR"));
		Assert.Equal(10, Bullets);
		Assert.Equal(1, PlayerPrefs.GetInt("SELECTED_GUN"));
		Assert.NotNull(Find("selected_AR"));
		Scenes.Tap(Find("buy_Ruger"));
		Scenes.Tap(Find("select_Ruger"));
		Assert.Equal(820, Coins);
		Assert.Equal(30, Bullets);
		Assert.Equal(2, PlayerPrefs.GetInt("SELECTED_GUN"));
		Assert.NotNull(Find("select_AR"));
		Scenes.Tap(Find("buy_Ramington"));
		Assert.Equal(20, Coins);
		Assert.Equal("60", Find("bullets").GetComponent<TextMesh>().text);

		Scenes.Tap(Find("buy_Canarry"));
		Assert.False(InsufficientCoinInShop._noCoinOn);
		Scenes.Tap(Find("buy_bullets"));
		Assert.Equal(20, Coins);
		Host.Script<InsufficientCoinInShop>("store_buttons").Cancel();
		Scenes.Tap(Find("buy_bullets"));
		Assert.Equal(10, Coins);
		Assert.Equal(70, Bullets);
	}

	[Fact]
	public void FuelShopSellsFuelForAHundredCoins()
	{
		// Each fuel unit costs 100: 250 coins buy two and leave 50. The third buy is refused and
		// shows the less_coin board until Cancel.
		Host.Open("FuelShop", ("total_coin", 250));
		FuelShop shop = Host.Script<FuelShop>("UI Root");
		shop.FuelBuy();
		shop.FuelBuy();
		Assert.Equal(2, PlayerPrefs.GetInt("TOTAL_FUEL"));
		Assert.Equal("50", shop._totalCoins.text);
		Assert.Equal("2", shop._fuelValue.text);
		shop.FuelBuy();
		UnityPlayer.Run(1.1f);
		Assert.Equal(2, PlayerPrefs.GetInt("TOTAL_FUEL"));
		Assert.Equal(0f, BoardY("less_coin"));
		shop.Cancel();
		UnityPlayer.Run(1.1f);
		Assert.Equal(-2000f, BoardY("less_coin"));
		shop.Play();
		UnityPlayer.Frame();
		Assert.Equal("Selection_page", Host.Scene);
	}

	[Fact]
	public void InsufficientCoinNoticeCancelsPaysTheVideoAndPlays()
	{
		// With no coins, the booster opens digital_store. The video pays 50 and updates both coin
		// labels. Cancel slides the store to y -20 and sets _noCoinOn, after which the booster is
		// bought for all 50. Play leaves for Selection_page with the flag still set.
		Host.Open("CarShop");
		Scenes.Tap(Find("buy_booster"));
		UnityPlayer.Run(1.1f);
		Assert.Equal(0f, BoardY("digital_store"));
		InsufficientCoinInShop notice = Host.Script<InsufficientCoinInShop>("store_buttons");
		notice.ShowVideoGetCoin();
		UnityPlayer.Frame();
		Assert.Equal(50, Coins);
		Assert.Equal("50", Find("coins").GetComponent<TextMesh>().text);
		Assert.Equal("50", notice._totalCoins.text);
		notice.Cancel();
		UnityPlayer.Run(1.1f);
		Assert.Equal(-20f, BoardY("digital_store"));
		Assert.True(InsufficientCoinInShop._noCoinOn);
		Scenes.Tap(Find("buy_booster"));
		Assert.Equal(0, Coins);
		Assert.Equal(1, PlayerPrefs.GetInt("Total_BOOSTER"));
		Scenes.Tap(Find("buy_fuel"));
		notice.Play();
		UnityPlayer.Frame();
		Assert.Equal("Selection_page", Host.Scene);
		Assert.True(InsufficientCoinInShop._noCoinOn);
	}

	/// <summary>
	/// Presses at (600, 200), releases dx to the side and 10 up one frame later, then waits a
	/// second for the turn to finish.
	/// </summary>
	static void Swipe(float dx)
	{
		Vector2 start = new Vector2(600, 200);
		UnityPlayer.MouseDown(start);
		UnityPlayer.Frame();
		UnityPlayer.MouseUp(start + new Vector2(dx, 10));
		UnityPlayer.Run(1f);
	}

	[Fact]
	public void ShowroomTurnsOnSwipesShowsDetailsAndGoesHome()
	{
		// Each swipe turns the roller 32.73 degrees: two left swipes reach 65.46, and a right
		// swipe turns it back and logs right swipe. The details trigger shows the stand's first
		// child and enables its fade-in, exit hides the child again, and home goes to Menu.
		Host.Open("CarShop");
		Transform roller = Find("Roller").transform;
		Swipe(-200);
		Assert.Equal(32.73f, roller.localEulerAngles.y, 1);
		Swipe(-200);
		Assert.Equal(65.46f, roller.localEulerAngles.y, 1);
		Swipe(300);
		Assert.Equal(32.73f, roller.localEulerAngles.y, 1);
		Assert.True(Host.Logged("right swipe"));

		GameObject stand = Find("Hammer"), details = Find("details_trigger");
		UnityPlayer.Trigger(details, stand);
		Assert.True(stand.transform.GetChild(0).gameObject.activeSelf);
		Assert.True(stand.GetComponent<TweenAlpha>().enabled);
		UnityPlayer.TriggerExit(details, stand);
		Assert.False(stand.transform.GetChild(0).gameObject.activeSelf);

		Scenes.Tap(Find("home"));
		Assert.Equal("Menu", Host.Scene);
	}
}
