/*
 * Runs a car shop screen whose whole state lives in PlayerPrefs: the coin total, booster and fuel
 * counts, an unlock flag per car and the selected car number. Start reads these keys to fill the
 * counters and to set, for each car, its cost box, select button and selected marker. Update
 * raycasts mouse clicks and routes them to the buy and select methods. Buying takes a fixed price
 * and stores an unlock flag equal to the car number (2, 3 or 4), while selecting writes select_car
 * and swaps the markers. When coins run short, a buy method clears
 * InsufficientCoinInShop._noCoinOn and plays the store tween, and Update ignores clicks while that
 * flag is false.
 */
using UnityEngine;

public class CarShop : MonoBehaviour {

	/// <summary>
	/// Reused by every raycast in Update.
	/// </summary>
	RaycastHit hit;

	public GameObject _costBoxHammer,_costBoxDaster,_costBoxMonster;
	public GameObject _buyHammer,_buyDaster,_buyMonster,
	_selectFury,_selectHammer,_selectDaster,_selectMonster,
	_selectedFury,_selectedHammer,_selectedDaster,_selectedMonster,
	_buyBooster, _buyFuel;
	/// <summary>
	/// These counters mirror the keys total_coin, Total_BOOSTER and TOTAL_FUEL, and each method
	/// that changes a key rewrites its text.
	/// </summary>
	public TextMesh _availableBooster,_availableFuel,_availableTotalCoins;

	public GameObject _digitalStore;
	/// <summary>
	/// Start replaces any inspector value with the TweenPosition on _digitalStore, which every
	/// failed purchase plays forward.
	/// </summary>
	public TweenPosition _tp;

	// Use this for initialization
	void Start ()
	{
		_tp = _digitalStore.GetComponent<TweenPosition> ();

		_availableTotalCoins.text = ""+PlayerPrefs.GetInt("total_coin");
		_availableBooster.text = ""+PlayerPrefs.GetInt ("Total_BOOSTER");
		_availableFuel.text = ""+PlayerPrefs.GetInt ("TOTAL_FUEL");
	
		// On a save where cars 2 to 4 are all locked, select_car is forced to 1. Without this, a
		// value of 0 would match none of the branches below and no car would show as selected.
		if(PlayerPrefs.GetInt("car_unlock2")==0 && PlayerPrefs.GetInt("car_unlock3")==0 && PlayerPrefs.GetInt("car_unlock4")==0)
		{
			PlayerPrefs.SetInt ("select_car",1);
		}

		// Each branch marks the selected car and turns on the select button of every other car
		// whose flag holds its own number. For example, car_unlock3 == 3 means car 3 is owned, and
		// any other value counts as locked, so that car keeps its cost box.
		if(PlayerPrefs.GetInt("select_car")==1)
		{
			_selectFury.SetActive (false);
			_selectedFury.SetActive (true);
			if(PlayerPrefs.GetInt("car_unlock2")==2)
			{
				_costBoxHammer.SetActive (false);
				_selectHammer.SetActive (true);
				_selectedHammer.SetActive (false);
			}
			if(PlayerPrefs.GetInt("car_unlock3")==3)
			{
				_costBoxDaster.SetActive (false);
				_selectDaster.SetActive (true);
				_selectedDaster.SetActive (false);
			}
			if(PlayerPrefs.GetInt("car_unlock4")==4)
			{
				_costBoxMonster.SetActive (false);
				_selectMonster.SetActive (true);
				_selectedMonster.SetActive (false);
			}

		}
		if(PlayerPrefs.GetInt("select_car")==2)
		{
			_costBoxHammer.SetActive (false);
			_selectHammer.SetActive (false);
			_selectedHammer.SetActive (true);

			_selectFury.SetActive (true);
			_selectedFury.SetActive (false);
			if(PlayerPrefs.GetInt("car_unlock3")==3)
			{
				_costBoxDaster.SetActive (false);
				_selectDaster.SetActive (true);
				_selectedDaster.SetActive (false);
			}
			if(PlayerPrefs.GetInt("car_unlock4")==4)
			{
				_costBoxMonster.SetActive (false);
				_selectMonster.SetActive (true);
				_selectedMonster.SetActive (false);
			}
		}
		if(PlayerPrefs.GetInt("select_car")==3)
		{
			_costBoxDaster.SetActive (false);
			_selectDaster.SetActive (false);
			_selectedDaster.SetActive (true);

			_selectFury.SetActive (true);
			_selectedFury.SetActive (false);
			if(PlayerPrefs.GetInt("car_unlock2")==2)
			{
				_costBoxHammer.SetActive (false);
				_selectHammer.SetActive (true);
				_selectedHammer.SetActive (false);
			}
			if(PlayerPrefs.GetInt("car_unlock4")==4)
			{
				_costBoxMonster.SetActive (false);
				_selectMonster.SetActive (true);
				_selectedMonster.SetActive (false);
			}
		}
		if(PlayerPrefs.GetInt("select_car")==4)
		{
			_costBoxMonster.SetActive (false);
			_selectMonster.SetActive (false);
			_selectedMonster.SetActive (true);

			_selectFury.SetActive (true);
			_selectedFury.SetActive (false);
			if(PlayerPrefs.GetInt("car_unlock2")==2)
			{
				_costBoxHammer.SetActive (false);
				_selectHammer.SetActive (true);
				_selectedHammer.SetActive (false);
			}
			if(PlayerPrefs.GetInt("car_unlock3")==3)
			{
				_costBoxDaster.SetActive (false);
				_selectDaster.SetActive (true);
				_selectedDaster.SetActive (false);
			}
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Clicks only count while _noCoinOn is true, so once the store tween has opened, further
		// shop clicks are ignored.
		if (Input.GetMouseButtonDown (0) && InsufficientCoinInShop._noCoinOn)
		{
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);

			// The ray reaches 100 units. Each match is a separate if, so one collider can call
			// only the handlers whose field it is assigned to.
			if (Physics.Raycast(ray,out hit,100))
			{
				if(hit.collider.gameObject==_selectFury)
				{
					SelectBlackFury ();
				}
				if(hit.collider.gameObject==_buyHammer)
				{
					BuyHammerHambo ();
				}
				if(hit.collider.gameObject==_selectHammer)
				{
					SelectHammerHambo ();
				}
				if(hit.collider.gameObject==_buyDaster)
				{
					BuyDasterTruck ();
				}
				if(hit.collider.gameObject==_selectDaster)
				{
					SelectDasterTruck ();
				}
				if(hit.collider.gameObject==_buyMonster)
				{
					BuyMonsterGaint ();
				}
				if(hit.collider.gameObject==_selectMonster)
				{
					SelectMonsterGaint ();
				}
				if(hit.collider.gameObject==_buyBooster)
				{
					BuyBooster ();
				}
				if(hit.collider.gameObject==_buyFuel)
				{
					BuyFuel ();
				}
			}
		}
	}

	/// <summary>
	/// Car 1 needs no unlock check and can always be selected.
	/// </summary>
	public void SelectBlackFury()
	{
		PlayerPrefs.SetInt ("select_car",1);
		_selectFury.SetActive (false);
		_selectedFury.SetActive (true);

		// Only owned cars get their select button back, and locked cars keep their cost box.
		if(PlayerPrefs.GetInt("car_unlock2")==2)
		{
			_selectHammer.SetActive (true);
			_selectedHammer.SetActive (false);
		}
		if(PlayerPrefs.GetInt("car_unlock3")==3)
		{
			_selectDaster.SetActive (true);
			_selectedDaster.SetActive (false);
		}
		if(PlayerPrefs.GetInt("car_unlock4")==4)
		{
			_selectMonster.SetActive (true);
			_selectedMonster.SetActive (false);
		}
	}

	public void BuyHammerHambo()
	{
		// The price is 200 coins, and an owned car makes both branches false, so the call does
		// nothing. With 150 coins the store opens. With 250 coins, 50 remain and car_unlock2
		// becomes 2.
		if(PlayerPrefs.GetInt("total_coin")<200 &&PlayerPrefs.GetInt("car_unlock2")!=2)
		{
			InsufficientCoinInShop._noCoinOn = false;
			_tp.PlayForward ();
		}
		else if (PlayerPrefs.GetInt("total_coin")>=200 &&PlayerPrefs.GetInt("car_unlock2")!=2)
		{
			PlayerPrefs.SetInt("total_coin",(PlayerPrefs.GetInt ("total_coin")-200));
			_availableTotalCoins.text = ""+PlayerPrefs.GetInt("total_coin");
			PlayerPrefs.SetInt ("car_unlock2",2); 
			// Buying does not select the car, because select_car is left unchanged until
			// _selectHammer is clicked.
			_costBoxHammer.SetActive (false);
			_selectHammer.SetActive (true);
		}
	}
	public void SelectHammerHambo()
	{
		// This guard stops the car from being selected before it is bought.
		if(PlayerPrefs.GetInt ("car_unlock2")==2)
		{
			PlayerPrefs.SetInt ("select_car",2);
			_selectHammer.SetActive (false);
			_selectedHammer.SetActive (true);

			_selectFury.SetActive (true);
			_selectedFury.SetActive (false);
			if(PlayerPrefs.GetInt("car_unlock3")==3)
			{
				_selectDaster.SetActive (true);
				_selectedDaster.SetActive (false);
			}
			if(PlayerPrefs.GetInt("car_unlock4")==4)
			{
				_selectMonster.SetActive (true);
				_selectedMonster.SetActive (false);
			}
		}
	}
	public void BuyDasterTruck()
	{
		// The same rule as the first car applies here at 800 coins. For example, 1000 coins leaves
		// 200 and sets car_unlock3 to 3.
		if(PlayerPrefs.GetInt("total_coin")<800 &&PlayerPrefs.GetInt("car_unlock3")!=3)
		{
			InsufficientCoinInShop._noCoinOn = false;
			_tp.PlayForward ();
		}
		else if (PlayerPrefs.GetInt("total_coin")>=800 &&PlayerPrefs.GetInt("car_unlock3")!=3)
		{
			PlayerPrefs.SetInt("total_coin",(PlayerPrefs.GetInt ("total_coin")-800));
			_availableTotalCoins.text = ""+PlayerPrefs.GetInt("total_coin");
			PlayerPrefs.SetInt ("car_unlock3",3); 
			_costBoxDaster.SetActive (false);
			_selectDaster.SetActive (true);
		}
	}

	public void SelectDasterTruck()
	{
		// The car is selectable only once its flag equals 3.
		if(PlayerPrefs.GetInt ("car_unlock3")==3)
		{
			PlayerPrefs.SetInt ("select_car",3);
			_selectDaster.SetActive (false);
			_selectedDaster.SetActive (true);

			_selectFury.SetActive (true);
			_selectedFury.SetActive (false);
			if(PlayerPrefs.GetInt("car_unlock2")==2)
			{
				_selectHammer.SetActive (true);
				_selectedHammer.SetActive (false);
			}
			if(PlayerPrefs.GetInt("car_unlock4")==4)
			{
				_selectMonster.SetActive (true);
				_selectedMonster.SetActive (false);
			}
		}
	}
	public void BuyMonsterGaint()
	{
		// The price is 1500 coins, and the flag value 4 marks this car as owned.
		if(PlayerPrefs.GetInt("total_coin")<1500 &&PlayerPrefs.GetInt("car_unlock4")!=4)
		{
			InsufficientCoinInShop._noCoinOn = false;
			_tp.PlayForward ();
		}
		else if (PlayerPrefs.GetInt("total_coin")>=1500 &&PlayerPrefs.GetInt("car_unlock4")!=4)
		{
			PlayerPrefs.SetInt("total_coin",(PlayerPrefs.GetInt ("total_coin")-1500)); 
			_availableTotalCoins.text = ""+PlayerPrefs.GetInt("total_coin");
			PlayerPrefs.SetInt ("car_unlock4",4);
			_costBoxMonster.SetActive (false);
			_selectMonster.SetActive (true);
		}
	}
	public void SelectMonsterGaint()
	{
		// The car is selectable only once its flag equals 4.
		if(PlayerPrefs.GetInt ("car_unlock4")==4)
		{
			PlayerPrefs.SetInt ("select_car",4);
			_selectMonster.SetActive (false);
			_selectedMonster.SetActive (true);

			_selectFury.SetActive (true);
			_selectedFury.SetActive (false);
			if(PlayerPrefs.GetInt("car_unlock2")==2)
			{
				_selectHammer.SetActive (true);
				_selectedHammer.SetActive (false);
			}
			if(PlayerPrefs.GetInt("car_unlock3")==3)
			{
				_selectDaster.SetActive (true);
				_selectedDaster.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Boosters can be bought again and again at 50 coins each, with no unlock check. For example,
	/// 120 coins allows two buys that leave 20, and a third buy opens the store.
	/// </summary>
	public void BuyBooster()
	{
		if(PlayerPrefs.GetInt("total_coin")>=50)
		{
			PlayerPrefs.SetInt("total_coin",(PlayerPrefs.GetInt ("total_coin")-50));
			PlayerPrefs.SetInt("Total_BOOSTER",(PlayerPrefs.GetInt ("Total_BOOSTER")+1)); 
			_availableBooster.text = ""+PlayerPrefs.GetInt ("Total_BOOSTER");
			_availableTotalCoins.text = ""+PlayerPrefs.GetInt("total_coin");

		}
		else
		{
			InsufficientCoinInShop._noCoinOn = false;
			_tp.PlayForward ();
		}
	}

	/// <summary>
	/// Fuel follows the booster rule, taking 50 coins and adding 1 to TOTAL_FUEL.
	/// </summary>
	public void BuyFuel()
	{
		if(PlayerPrefs.GetInt("total_coin")>=50)
		{
			PlayerPrefs.SetInt("total_coin",(PlayerPrefs.GetInt ("total_coin")-50));
			PlayerPrefs.SetInt("TOTAL_FUEL",(PlayerPrefs.GetInt ("TOTAL_FUEL")+1)); 
			_availableFuel.text = ""+PlayerPrefs.GetInt ("TOTAL_FUEL");
			_availableTotalCoins.text = ""+PlayerPrefs.GetInt("total_coin");

		}
		else
		{
			InsufficientCoinInShop._noCoinOn = false;
			_tp.PlayForward ();
		}
	}
}
