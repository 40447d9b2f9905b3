/*
 * Fuel shop screen: each purchase swaps 100 coins for one fuel, both kept in PlayerPrefs, and the
 * labels are refreshed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FuelShop : MonoBehaviour {
	public UILabel _fuelValue,_totalCoins;
	public GameObject _LessCoin;
	public TweenPosition tp;
	// Use this for initialization
	void Start () {
		_fuelValue.text = "" + PlayerPrefs.GetInt ("TOTAL_FUEL");
		_totalCoins.text = "" + PlayerPrefs.GetInt ("total_coin");
		tp = _LessCoin.GetComponent<TweenPosition> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void FuelBuy(){
		// If there are too few coins, the _LessCoin panel tweens in, and Cancel tweens it back
		// out.
		if (PlayerPrefs.GetInt ("total_coin") >= 100) {
			PlayerPrefs.SetInt ("total_coin", PlayerPrefs.GetInt ("total_coin") - 100);
			PlayerPrefs.SetInt ("TOTAL_FUEL", PlayerPrefs.GetInt ("TOTAL_FUEL") + 1);
			_fuelValue.text = "" + PlayerPrefs.GetInt ("TOTAL_FUEL");
			_totalCoins.text = "" + PlayerPrefs.GetInt ("total_coin");
		} else {
			print ("u dont  have sufficient coin bord...");
			tp.PlayForward ();
		}
	}
	public void Return(){
		SceneManager.LoadScene ("ShopSelection");
	}
	public void Cancel(){
		tp.PlayReverse ();
	}
	public void Play(){
		SceneManager.LoadScene ("Selection_page");
	}
}
