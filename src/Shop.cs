/*
 * Drives a shop screen where four vehicles are bought with coins, chosen as the active one, and
 * paged through. Ownership, the coin balance and the current choice all live in PlayerPrefs:
 * car_unlockN holds N once vehicle N is owned, select_car holds the chosen number, and total_coin
 * holds the balance. Start repaints the buttons from those keys, the Car methods buy or select and
 * then repaint, and Update keeps the balance label and the paging arrows in step every frame.
 * Paging slides _movingObject in steps of 6000 along x, either directly through PressLeft and
 * PressRight or by retargeting its TweenPosition.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;



public class Shop : MonoBehaviour
{
	/// <summary>
	/// Balance label, looked up by tag in Start; Update writes it every frame, so the tagged object
	/// must be in the scene before the first frame.
	/// </summary>
	UILabel avl_coins;
	public GameObject free_car;
	public GameObject buy_100;
	public GameObject buy_300;
	public GameObject buy_500;
	GameObject no;
	TweenPosition freeupgrade, truckupgrade, monstorupgrade, tractorupgrade;
	TweenAlpha upgradealpha;
	GameObject buy1, buy2, buy3, buy4, selected;
	/// <summary>
	/// Set by LeftSideMove and RightSideMove so that GetValue knows which way to advance the
	/// tween's endpoints; GetValue clears them again.
	/// </summary>
	public bool _isLeft;
	public bool _isRight;
	/// <summary>
	/// Indexed by the CarPosition key, which runs from 0 to 3 in ChangeCarIncrease and
	/// ChangeCarDecrease, so it needs at least four entries.
	/// </summary>
	public List<GameObject> _gunList = new List<GameObject>();
	public GameObject left;
	public GameObject right;
	/// <summary>
	/// Sliding strip of pages; its x runs from 0 down to -18000, which gives four pages 6000 apart.
	/// </summary>
	public GameObject _movingObject;

	// Use this for initialization
	void Start ()
	{	
		_isLeft = false;
		_isRight = false;
		// Paging always starts from the first item, whatever value was stored before.
		PlayerPrefs.SetInt ("CarPosition", 0);

		if (PlayerPrefs.GetString("sound") == "on")
			GetComponent<AudioSource> ().Play ();

		avl_coins = GameObject.FindWithTag ("avl_coins").GetComponent<UILabel>();
		// GetInt returns 0 for a missing key, so with none of vehicles 2 to 4 owned, vehicle 1 is
		// forced as the choice.
		if (PlayerPrefs.GetInt ("car_unlock2") == 0 && PlayerPrefs.GetInt ("car_unlock3") == 0 && PlayerPrefs.GetInt ("car_unlock4") == 0) {
			PlayerPrefs.SetInt ("select_car", 1);
		}

		// Each of the four blocks handles one select_car value. The chosen button gets
		// gun_selected and every other owned one gets gun_select, while buttons of vehicles not
		// owned keep the sprite the scene gave them. Both spriteName and normalSprite are set so
		// the new look persists after the button's state changes.
		if (PlayerPrefs.GetInt ("select_car") == 1) {
			free_car.GetComponent<UISprite> ().spriteName = "gun_selected";
			free_car.GetComponent<UIButton> ().normalSprite = "gun_selected";
			if (PlayerPrefs.GetInt ("car_unlock2") == 2) {
				buy_100.GetComponent<UISprite> ().spriteName = "gun_select";
				buy_100.GetComponent<UIButton> ().normalSprite = "gun_select";
			}		
			if (PlayerPrefs.GetInt ("car_unlock3") == 3) {
				buy_300.GetComponent<UISprite> ().spriteName = "gun_select";
				buy_300.GetComponent<UIButton> ().normalSprite = "gun_select";
			}
			if (PlayerPrefs.GetInt ("car_unlock4") == 4) {
				buy_500.GetComponent<UISprite> ().spriteName = "gun_select";
				buy_500.GetComponent<UIButton> ().normalSprite = "gun_select";
			}	
		}	

		if (PlayerPrefs.GetInt ("select_car") == 2) {
			buy_100.GetComponent<UISprite> ().spriteName = "gun_selected";
			buy_100.GetComponent<UIButton> ().normalSprite = "gun_selected";
			free_car.GetComponent<UISprite> ().spriteName = "gun_select";
			free_car.GetComponent<UIButton> ().normalSprite = "gun_select";
			if (PlayerPrefs.GetInt ("car_unlock3") == 3) {
				buy_300.GetComponent<UISprite> ().spriteName = "gun_select";
				buy_300.GetComponent<UIButton> ().normalSprite = "gun_select";
			}
			if (PlayerPrefs.GetInt ("car_unlock4") == 4) {
				buy_500.GetComponent<UISprite> ().spriteName = "gun_select";
				buy_500.GetComponent<UIButton> ().normalSprite = "gun_select";
			}	
		}	
		if (PlayerPrefs.GetInt ("select_car") == 3) {
			buy_300.GetComponent<UISprite> ().spriteName = "gun_selected";
			buy_300.GetComponent<UIButton> ().normalSprite = "gun_selected";
			free_car.GetComponent<UISprite> ().spriteName = "gun_select";
			free_car.GetComponent<UIButton> ().normalSprite = "gun_select";
			if (PlayerPrefs.GetInt ("car_unlock2") == 2) {
				buy_100.GetComponent<UISprite> ().spriteName = "gun_select";
				buy_100.GetComponent<UIButton> ().normalSprite = "gun_select";
			}
			if (PlayerPrefs.GetInt ("car_unlock4") == 4) {
				buy_500.GetComponent<UISprite> ().spriteName = "gun_select";
				buy_500.GetComponent<UIButton> ().normalSprite = "gun_select";
			}	
		}	
		if (PlayerPrefs.GetInt ("select_car") == 4) {
			buy_500.GetComponent<UISprite> ().spriteName = "gun_selected";
			buy_500.GetComponent<UIButton> ().normalSprite = "gun_selected";
			free_car.GetComponent<UISprite> ().spriteName = "gun_select";
			free_car.GetComponent<UIButton> ().normalSprite = "gun_select";
			if (PlayerPrefs.GetInt ("car_unlock2") == 2) {
				buy_100.GetComponent<UISprite> ().spriteName = "gun_select";
				buy_100.GetComponent<UIButton> ().normalSprite = "gun_select";
			}		
			if (PlayerPrefs.GetInt ("car_unlock3") == 3) {
				buy_300.GetComponent<UISprite> ().spriteName = "gun_select";
				buy_300.GetComponent<UIButton> ().normalSprite = "gun_select";
			}
		}
	}	
	// Update is called once per frame
	void Update ()
	{
		// Concatenating with "" turns the int balance into label text; because it is rewritten
		// every frame, purchases show at once.
		avl_coins.text = "" + PlayerPrefs.GetInt ("total_coin");

		// The arrows rely on x landing exactly on 0 or -18000, which holds while every move is a
		// whole step of 6000 from 0.
		if (_movingObject.transform.localPosition.x == 0) {
			left.SetActive (false);
		} else {
			left.SetActive (true);
		}
		if (_movingObject.transform.localPosition.x == -18000) {
			right.SetActive (false);
		} else {
			right.SetActive (true);
		}

	}

	/// <summary>
	/// Selecting vehicle 1 needs no ownership check and costs no coins; the other owned buttons are
	/// reset to gun_select.
	/// </summary>
	public void CarFree()
	{
		PlayerPrefs.SetInt ("select_car", 1);
		free_car.GetComponent<UISprite> ().spriteName = "gun_selected";
		free_car.GetComponent<UIButton> ().normalSprite = "gun_selected";
		if (PlayerPrefs.GetInt ("car_unlock2") == 2) {
			buy_100.GetComponent<UISprite> ().spriteName = "gun_select";
			buy_100.GetComponent<UIButton> ().normalSprite = "gun_select";
		}		
		if (PlayerPrefs.GetInt ("car_unlock3") == 3) {
			buy_300.GetComponent<UISprite> ().spriteName = "gun_select";
			buy_300.GetComponent<UIButton> ().normalSprite = "gun_select";
		}
		if (PlayerPrefs.GetInt ("car_unlock4") == 4) {
			buy_500.GetComponent<UISprite> ().spriteName = "gun_select";
			buy_500.GetComponent<UIButton> ().normalSprite = "gun_select";
		}	
	}

	/// <summary>
	/// Costs 300 coins. The two ifs and the else-if split one press into three outcomes. If the
	/// vehicle is not owned and coins are short, the insufficient-coin board appears. If it is not
	/// owned and coins suffice, it is bought but not selected. If it is owned, it is selected.
	/// Example: with 450 coins and car_unlock2 at 0, the first press leaves 150 and sets
	/// car_unlock2 to 2, and the next press sets select_car to 2.
	/// </summary>
	public void Car2()
	{		
		if (PlayerPrefs.GetInt ("total_coin") < 300 && PlayerPrefs.GetInt ("car_unlock2") != 2) {
			GameObject.FindWithTag ("insufficient_coin_board").GetComponent<TweenPosition> ().PlayForward ();
		}
		if (PlayerPrefs.GetInt ("total_coin") >= 300 && PlayerPrefs.GetInt ("car_unlock2") != 2) {
			PlayerPrefs.SetInt ("total_coin", PlayerPrefs.GetInt ("total_coin") - 300);
			buy_100.GetComponent<UISprite> ().spriteName = "gun_select";
			buy_100.GetComponent<UIButton> ().normalSprite = "gun_select";
			PlayerPrefs.SetInt ("car_unlock2", 2);
		} else if (PlayerPrefs.GetInt ("car_unlock2") == 2) {
			PlayerPrefs.SetInt ("select_car", 2);
			buy_100.GetComponent<UISprite> ().spriteName = "gun_selected";
			buy_100.GetComponent<UIButton> ().normalSprite = "gun_selected";
			free_car.GetComponent<UISprite> ().spriteName = "gun_select";
			free_car.GetComponent<UIButton> ().normalSprite = "gun_select";
			if (PlayerPrefs.GetInt ("car_unlock3") == 3) {
				buy_300.GetComponent<UISprite> ().spriteName = "gun_select";
				buy_300.GetComponent<UIButton> ().normalSprite = "gun_select";
			}
			if (PlayerPrefs.GetInt ("car_unlock4") == 4) {
				buy_500.GetComponent<UISprite> ().spriteName = "gun_select";
				buy_500.GetComponent<UIButton> ().normalSprite = "gun_select";
			}	
		}
	}
	/// <summary>
	/// Same three-way pattern as Car2, with a price of 1000, flag car_unlock3 and button buy_300.
	/// </summary>
	public void Car3()
	{
		if (PlayerPrefs.GetInt ("total_coin") < 1000 && PlayerPrefs.GetInt ("car_unlock3") != 3) {
			GameObject.FindWithTag ("insufficient_coin_board").GetComponent<TweenPosition> ().PlayForward ();
		}
		if (PlayerPrefs.GetInt ("total_coin") >= 1000 && PlayerPrefs.GetInt ("car_unlock3") != 3) {
			PlayerPrefs.SetInt ("total_coin", PlayerPrefs.GetInt ("total_coin") - 1000);
			buy_300.GetComponent<UISprite> ().spriteName = "gun_select";
			buy_300.GetComponent<UIButton> ().normalSprite = "gun_select";
			PlayerPrefs.SetInt ("car_unlock3", 3);
		} else if (PlayerPrefs.GetInt ("car_unlock3") == 3) {
			PlayerPrefs.SetInt ("select_car", 3);
			buy_300.GetComponent<UISprite> ().spriteName = "gun_selected";
			buy_300.GetComponent<UIButton> ().normalSprite = "gun_selected";
			free_car.GetComponent<UISprite> ().spriteName = "gun_select";
			free_car.GetComponent<UIButton> ().normalSprite = "gun_select";
			if (PlayerPrefs.GetInt ("car_unlock4") == 4) {
				buy_500.GetComponent<UISprite> ().spriteName = "gun_select";
				buy_500.GetComponent<UIButton> ().normalSprite = "gun_select";
			}	
			if (PlayerPrefs.GetInt ("car_unlock2") == 2) {
				buy_100.GetComponent<UISprite> ().spriteName = "gun_select";
				buy_100.GetComponent<UIButton> ().normalSprite = "gun_select";
			}
		}
	}	
	/// <summary>
	/// Same pattern with a price of 3000, flag car_unlock4 and button buy_500; for example, 3500
	/// coins become 500 on the buying press.
	/// </summary>
	public void Car4()
	{
		if (PlayerPrefs.GetInt ("total_coin") < 3000 && PlayerPrefs.GetInt ("car_unlock4") != 4) {
			GameObject.FindWithTag ("insufficient_coin_board").GetComponent<TweenPosition> ().PlayForward ();
		}
		if (PlayerPrefs.GetInt ("total_coin") >= 3000 && PlayerPrefs.GetInt ("car_unlock4") != 4) {
			PlayerPrefs.SetInt ("total_coin", PlayerPrefs.GetInt ("total_coin") - 3000);
			buy_500.GetComponent<UISprite> ().spriteName = "gun_select";
			buy_500.GetComponent<UIButton> ().normalSprite = "gun_select";
			PlayerPrefs.SetInt ("car_unlock4", 4);
		} else if (PlayerPrefs.GetInt ("car_unlock4") == 4) {
			PlayerPrefs.SetInt ("select_car", 4);
			buy_500.GetComponent<UISprite> ().spriteName = "gun_selected";
			buy_500.GetComponent<UIButton> ().normalSprite = "gun_selected";
			free_car.GetComponent<UISprite> ().spriteName = "gun_select";
			free_car.GetComponent<UIButton> ().normalSprite = "gun_select";
			if (PlayerPrefs.GetInt ("car_unlock3") == 3) {
				buy_300.GetComponent<UISprite> ().spriteName = "gun_select";
				buy_300.GetComponent<UIButton> ().normalSprite = "gun_select";
			}	
			if (PlayerPrefs.GetInt ("car_unlock2") == 2) {
				buy_100.GetComponent<UISprite> ().spriteName = "gun_select";
				buy_100.GetComponent<UIButton> ().normalSprite = "gun_select";
			}
		}
	}
	public void BackToMenu()
	{	
		SceneManager.LoadScene ("Menu");
	}
	public void AppPurches(){
	}

	public void Play()
	{	
		SceneManager.LoadScene ("Selection_page");
	} 
	/// <summary>
	/// Slides the insufficient-coin board back by reversing the tween that the Car methods play
	/// forward.
	/// </summary>
	public void Cancel()
	{
		GameObject.FindWithTag ("insufficient_coin_board").GetComponent<TweenPosition> ().PlayReverse ();
	}
	public void Return()
	{
		SceneManager.LoadScene ("ShopSelection");
	}

	/// <summary>
	/// Steps CarPosition up by one, to at most 3: the item that was showing moves to x = -6133 and
	/// the next one to 0. Example: from 1 the key becomes 2, _gunList[1] goes to -6133 and
	/// _gunList[2] to 0. At 3 nothing moves and the left arrow is hidden.
	/// </summary>
	public void ChangeCarIncrease()
	{
		if (PlayerPrefs.GetInt ("CarPosition") < 3) {
			PlayerPrefs.SetInt ("CarPosition", PlayerPrefs.GetInt ("CarPosition") + 1);
			_gunList [PlayerPrefs.GetInt ("CarPosition") - 1].transform.localPosition = new Vector3 (-6133, 0, 0);
			_gunList [PlayerPrefs.GetInt ("CarPosition")].transform.localPosition = new Vector3 (0, 0, 0);
			right.SetActive (true);
		} else {
			left.SetActive (false);
		}
	}

	/// <summary>
	/// Mirror of ChangeCarIncrease: steps CarPosition down to no less than 0, brings the previous
	/// item to x = 0 and pushes the one that was showing to 6133; at 0 the right arrow is hidden.
	/// </summary>
	public void ChangeCarDecrease()
	{
		if (PlayerPrefs.GetInt ("CarPosition") > 0) {
			PlayerPrefs.SetInt ("CarPosition", PlayerPrefs.GetInt ("CarPosition") - 1);
			_gunList [PlayerPrefs.GetInt ("CarPosition")].transform.localPosition = new Vector3 (0, 0, 0);
			_gunList [PlayerPrefs.GetInt ("CarPosition") + 1].transform.localPosition = new Vector3 (6133, 0, 0);
			left.SetActive (true);
		} else {
			right.SetActive (false);
		}
	}

	/// <summary>
	/// Retargets the strip's tween one page further left: from takes the old to, and to goes 6000
	/// lower. Example: from 0 and to -6000 become from -6000 and to -12000. The tween plays only
	/// while from is at or above -18000, the last page, and _isLeft is set either way for GetValue.
	/// </summary>
	public void LeftSideMove(){		
		
		_movingObject.GetComponent<TweenPosition> ().ResetToBeginning ();
		_movingObject.GetComponent<TweenPosition>().from.x = _movingObject.GetComponent<TweenPosition>().to.x;
		_movingObject.GetComponent<TweenPosition>().to.x = _movingObject.GetComponent<TweenPosition>().from.x -6000;

		if (_movingObject.GetComponent<TweenPosition> ().from.x >= -18000) {
			print ("tween extra");
			_movingObject.GetComponent<TweenPosition> ().PlayForward ();
			_movingObject.GetComponent<TweenPosition> ().ResetToBeginning ();
		} 
		_isLeft = true;
	}

	/// <summary>
	/// Right-hand counterpart of LeftSideMove: raises to by 6000 and plays the tween on every
	/// press, then sets _isRight for GetValue.
	/// </summary>
	public void RightSideMove(){
		
		_movingObject.GetComponent<TweenPosition> ().ResetToBeginning ();
		_movingObject.GetComponent<TweenPosition>().from.x = _movingObject.GetComponent<TweenPosition>().to.x;
		_movingObject.GetComponent<TweenPosition>().to.x = _movingObject.GetComponent<TweenPosition>().from.x +6000;

		_movingObject.GetComponent<TweenPosition>().PlayForward();
		_movingObject.GetComponent<TweenPosition> ().ResetToBeginning ();
		_isRight = true;
	}
	/// <summary>
	/// Advances the endpoints one more step in the direction flagged by LeftSideMove or
	/// RightSideMove, then clears that flag. Two pairs are rewritten to keep the target on the
	/// strip: from -18000 to -24000 becomes -18000 to -12000, and from 0 to 6000 becomes 0 to
	/// -6000.
	/// </summary>
	public void GetValue(){
		if (_isLeft) {
			_isLeft = false;
			_movingObject.GetComponent<TweenPosition> ().from.x = _movingObject.GetComponent<TweenPosition> ().to.x;
			_movingObject.GetComponent<TweenPosition> ().to.x = _movingObject.GetComponent<TweenPosition> ().from.x - 6000;
			if (_movingObject.GetComponent<TweenPosition> ().from.x == -18000 && _movingObject.GetComponent<TweenPosition> ().to.x == -24000) {
				_movingObject.GetComponent<TweenPosition> ().from.x = -18000;
				_movingObject.GetComponent<TweenPosition> ().to.x = -12000;
			}
			_movingObject.GetComponent<TweenPosition> ().ResetToBeginning ();
		}
		if (_isRight) {
			_isRight = false;
			_movingObject.GetComponent<TweenPosition> ().from.x = _movingObject.GetComponent<TweenPosition> ().to.x;
			_movingObject.GetComponent<TweenPosition> ().to.x = _movingObject.GetComponent<TweenPosition> ().from.x + 6000;

			if (_movingObject.GetComponent<TweenPosition> ().from.x == 0 && _movingObject.GetComponent<TweenPosition> ().to.x == 6000) {
				_movingObject.GetComponent<TweenPosition> ().from.x = 0;
				_movingObject.GetComponent<TweenPosition> ().to.x = -6000;
			}
			_movingObject.GetComponent<TweenPosition> ().ResetToBeginning ();
		}
	}
	/// <summary>
	/// Moves the strip one page left, 6000 lower on x, keeping y and z; staying within 0 to -18000
	/// depends on Update hiding the arrow at each edge.
	/// </summary>
	public void PressRight(){
		_movingObject.transform.localPosition = new Vector3 (_movingObject.transform.localPosition.x - 6000, _movingObject.transform.localPosition.y, _movingObject.transform.localPosition.z);
	}
	/// <summary>
	/// Moves the strip one page right, 6000 higher on x.
	/// </summary>
	public void PressLeft(){
		_movingObject.transform.localPosition = new Vector3 (_movingObject.transform.localPosition.x + 6000, _movingObject.transform.localPosition.y, _movingObject.transform.localPosition.z);
	}
}
