/*
 * Runs the gun shop screen, keeping coin, bullet, unlock and selection state in PlayerPrefs and
 * mirroring it on NGUI sprites and labels. Gun N counts as unlocked when Gun_unlock_N holds N, and
 * as selected when SELECTED_GUN holds N. Unlocked guns show gun_select, and the selected one shows
 * gun_selected. Each Gun_N_Buy handler serves both purchase and selection: the first press pays
 * and unlocks, and later presses select. A failed purchase slides in an insufficient-coin board
 * through a tween that DeActiveNoCoinBoard plays back. Arrow buttons move a strip of guns
 * sideways, and Update hides each arrow at the strip's ends.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class GunShop : MonoBehaviour {

	public UISprite gun_1;
	public UISprite gun_2;
	public UISprite gun_3;
	public UISprite gun_4;

	public UILabel _totalCoins;
	public UILabel _totalBullets;
	public List<GameObject> _gunList;
	public GameObject left;
	public GameObject right;
	GameObject _noCoinBoard;
    /// <summary>
    /// Found in Start through the insufficient_coin_board tag, so a scene without that tagged
    /// object fails in Start before any label is filled.
    /// </summary>
    TweenPosition _noCoinTP;
	/// <summary>
	/// The strip moved by PressLeft and PressRight; Update compares its local x against 0 and
	/// -16563.
	/// </summary>
	public GameObject _movingObject;
	void Start () {
        _noCoinTP = GameObject.FindWithTag("insufficient_coin_board").GetComponent<TweenPosition>();
		// GunPosition, the index used by ChangeGunIncrease and ChangeGunDecrease, goes back to the
		// first gun each time the shop opens.
		PlayerPrefs.SetInt("GunPosition",0);
		// Concatenating with string.Empty turns the stored int into label text.
		_totalCoins.text=string.Empty+PlayerPrefs.GetInt("total_coin");
		_totalBullets.text=string.Empty+PlayerPrefs.GetInt("Total_BULLETS");


		// Each block restores one gun's button: an unlocked gun gets gun_select, and then the
		// selected one is overridden to gun_selected. UIButton.normalSprite is set too, so the
		// button's normal state shows the same sprite as the widget.
		if (PlayerPrefs.GetInt("Gun_unlock_1") == 1) {
			gun_1.spriteName="gun_select";
			gun_1.GetComponent<UIButton> ().normalSprite = "gun_select";
			if(PlayerPrefs.GetInt("SELECTED_GUN") == 1) {
				gun_1.spriteName="gun_selected";
				gun_1.GetComponent<UIButton> ().normalSprite = "gun_selected";
			}
		}


		// Unlock flags hold the gun's own number, so gun 2 counts as unlocked only when
		// Gun_unlock_2 equals 2.
		if (PlayerPrefs.GetInt("Gun_unlock_2") ==2) {
			gun_2.spriteName="gun_select";
			gun_2.GetComponent<UIButton> ().normalSprite = "gun_select";
			if(PlayerPrefs.GetInt("SELECTED_GUN") == 2) {
				gun_2.spriteName="gun_selected";
				gun_2.GetComponent<UIButton> ().normalSprite = "gun_selected";
			}
		}


		if (PlayerPrefs.GetInt("Gun_unlock_3") ==3) {
			gun_3.spriteName="gun_select";
			gun_3.GetComponent<UIButton> ().normalSprite = "gun_select";
			if(PlayerPrefs.GetInt("SELECTED_GUN") == 3) {
				gun_3.spriteName="gun_selected";
				gun_3.GetComponent<UIButton> ().normalSprite = "gun_selected";
			}
		}


		if ( PlayerPrefs.GetInt("Gun_unlock_4") ==4) {
			gun_4.spriteName="gun_select";
			gun_4.GetComponent<UIButton> ().normalSprite = "gun_select";
			if(PlayerPrefs.GetInt("SELECTED_GUN") == 4) {
				gun_4.spriteName="gun_selected";
				gun_4.GetComponent<UIButton> ().normalSprite = "gun_selected";
			}
		}
			
		}

	// Update is called once per frame
	void Update () {
		// x is 0 when the strip shows its first gun, so the left arrow is hidden there.
		if (_movingObject.transform.localPosition.x == 0) {
			left.SetActive (false);
		}
		else{
			left.SetActive(true);
		}

		// Three PressRight steps of 5521 from 0 reach -16563, the position where the right arrow
		// is hidden.
		if( _movingObject.transform.localPosition.x==-16563)
		{
			right.SetActive (false);
		}
		else{
			right.SetActive(true);
		}
	}
	/// <summary>
	/// The branches cover three cases. A locked gun with under 200 coins shows the board. A locked
	/// gun with 200 or more pays 200, adds 10 bullets and unlocks. An unlocked gun becomes
	/// selected. Buying does not select, so a second press is needed; for example, 250 coins leaves
	/// 50 after the purchase.
	/// </summary>
	public void Gun_1_Buy(){
		if (PlayerPrefs.GetInt("total_coin")<200 && PlayerPrefs.GetInt("Gun_unlock_1")!=1) {
            _noCoinTP.PlayForward();
			print("insufficient coin____________1");
		}
		else if(PlayerPrefs.GetInt("total_coin")>=200 && PlayerPrefs.GetInt("Gun_unlock_1")!=1){
			
			PlayerPrefs.SetInt("total_coin",PlayerPrefs.GetInt("total_coin")-200);
			PlayerPrefs.SetInt("Total_BULLETS",PlayerPrefs.GetInt("Total_BULLETS")+10);
			_totalCoins.text=string.Empty+PlayerPrefs.GetInt("total_coin");
			_totalBullets.text=string.Empty+PlayerPrefs.GetInt("Total_BULLETS");

			PlayerPrefs.SetInt("Gun_unlock_1", 1);

			gun_1.spriteName="gun_select";
			gun_1.GetComponent<UIButton> ().normalSprite = "gun_select";


			}
			else if(PlayerPrefs.GetInt("Gun_unlock_1")==1){
				// Selecting repaints every other unlocked gun back to gun_select, so only one
				// button shows gun_selected.
				PlayerPrefs.SetInt ("SELECTED_GUN", 1);
			gun_1.spriteName="gun_selected";
			gun_1.GetComponent<UIButton> ().normalSprite = "gun_selected";
				

			if (PlayerPrefs.GetInt ("Gun_unlock_2") == 2) {
				gun_2.spriteName="gun_select";
				gun_2.GetComponent<UIButton> ().normalSprite = "gun_select";
			}

			if (PlayerPrefs.GetInt ("Gun_unlock_3") == 3) {
				gun_3.spriteName="gun_select";
				gun_3.GetComponent<UIButton> ().normalSprite = "gun_select";
			}

			if (PlayerPrefs.GetInt ("Gun_unlock_4") == 4) {
				gun_4.spriteName="gun_select";
				gun_4.GetComponent<UIButton> ().normalSprite = "gun_select";
			}
				

		}
			
	}	

	/// <summary>
	/// Same flow as Gun_1_Buy, at 500 coins with 20 bonus bullets.
	/// </summary>
	public void Gun_2_Buy(){
		if (PlayerPrefs.GetInt("total_coin")<500 && PlayerPrefs.GetInt("Gun_unlock_2")!=2) {
            _noCoinTP.PlayForward();
			print("insufficient coin____________2");
		}
		else if(PlayerPrefs.GetInt("total_coin")>=500 && PlayerPrefs.GetInt("Gun_unlock_2")!=2){

			PlayerPrefs.SetInt("Total_BULLETS",PlayerPrefs.GetInt("Total_BULLETS")+20);
			PlayerPrefs.SetInt("total_coin",PlayerPrefs.GetInt("total_coin")-500);
			_totalCoins.text=string.Empty+PlayerPrefs.GetInt("total_coin");
			_totalBullets.text=string.Empty+PlayerPrefs.GetInt("Total_BULLETS");

			PlayerPrefs.SetInt("Gun_unlock_2", 2);

			gun_2.spriteName="gun_select";
			gun_2.GetComponent<UIButton> ().normalSprite = "gun_select";

		}
		else if(PlayerPrefs.GetInt("Gun_unlock_2")==2){

				// Marks gun 2 as selected; the checks below demote the other unlocked guns.
				PlayerPrefs.SetInt ("SELECTED_GUN", 2);
			gun_2.spriteName="gun_selected";
			gun_2.GetComponent<UIButton> ().normalSprite = "gun_selected";

			if (PlayerPrefs.GetInt ("Gun_unlock_1") == 1) {
				gun_1.spriteName="gun_select";
				gun_1.GetComponent<UIButton> ().normalSprite = "gun_select";
			}

			if (PlayerPrefs.GetInt ("Gun_unlock_3") == 3) {
				gun_3.spriteName="gun_select";
				gun_3.GetComponent<UIButton> ().normalSprite = "gun_select";
			}

			if (PlayerPrefs.GetInt ("Gun_unlock_4") == 4) {
				gun_4.spriteName="gun_select";
				gun_4.GetComponent<UIButton> ().normalSprite = "gun_select";
			}

		}
	}	


	/// <summary>
	/// Same flow as Gun_1_Buy, at 1000 coins with 30 bonus bullets.
	/// </summary>
	public void Gun_3_Buy(){
		if(PlayerPrefs.GetInt("total_coin")<1000 && PlayerPrefs.GetInt("Gun_unlock_3")!=3){
            _noCoinTP.PlayForward();
			print("insufficient coin____________3");
		}
		else if(PlayerPrefs.GetInt("total_coin")>=1000 && PlayerPrefs.GetInt("Gun_unlock_3")!=3){

			PlayerPrefs.SetInt("Total_BULLETS",PlayerPrefs.GetInt("Total_BULLETS")+30);
			PlayerPrefs.SetInt("total_coin",PlayerPrefs.GetInt("total_coin")-1000);
			_totalCoins.text=string.Empty+PlayerPrefs.GetInt("total_coin");
			_totalBullets.text=string.Empty+PlayerPrefs.GetInt("Total_BULLETS");

			PlayerPrefs.SetInt("Gun_unlock_3", 3);

			gun_3.spriteName="gun_select";
			gun_3.GetComponent<UIButton> ().normalSprite = "gun_select";
		}
		else if(PlayerPrefs.GetInt("Gun_unlock_3")==3){

				PlayerPrefs.SetInt ("SELECTED_GUN", 3);
			gun_3.spriteName="gun_selected";
			gun_3.GetComponent<UIButton> ().normalSprite = "gun_selected";

			if (PlayerPrefs.GetInt ("Gun_unlock_2") == 2) {
				gun_2.spriteName="gun_select";
				gun_2.GetComponent<UIButton> ().normalSprite = "gun_select";
			}

			if (PlayerPrefs.GetInt ("Gun_unlock_1") == 1) {
				gun_1.spriteName="gun_select";
				gun_1.GetComponent<UIButton> ().normalSprite = "gun_select";
			}

			if (PlayerPrefs.GetInt ("Gun_unlock_4") == 4) {
				gun_4.spriteName="gun_select";
				gun_4.GetComponent<UIButton> ().normalSprite = "gun_select";
			}
		}
			
	}	

	/// <summary>
	/// Same flow as Gun_1_Buy, at 3000 coins with 10 bonus bullets.
	/// </summary>
	public void Gun_4_Buy(){
		if (PlayerPrefs.GetInt("total_coin")<3000 && PlayerPrefs.GetInt("Gun_unlock_4")!=4) {
            _noCoinTP.PlayForward();
			print("insufficient coin____________4");
		}
		else if(PlayerPrefs.GetInt("total_coin")>=3000 && PlayerPrefs.GetInt("Gun_unlock_4")!=4){

			PlayerPrefs.SetInt("Total_BULLETS",PlayerPrefs.GetInt("Total_BULLETS")+10);
			PlayerPrefs.SetInt("total_coin",PlayerPrefs.GetInt("total_coin")-3000);
			_totalCoins.text=string.Empty+PlayerPrefs.GetInt("total_coin");
			_totalBullets.text=string.Empty+PlayerPrefs.GetInt("Total_BULLETS");
			PlayerPrefs.SetInt("Gun_unlock_4", 4);

			gun_4.spriteName="gun_select";
			gun_4.GetComponent<UIButton> ().normalSprite = "gun_select";


         }
		else if(PlayerPrefs.GetInt("Gun_unlock_4")==4){

				PlayerPrefs.SetInt ("SELECTED_GUN", 4);
			gun_4.spriteName="gun_selected";
			gun_4.GetComponent<UIButton> ().normalSprite = "gun_selected";

			if (PlayerPrefs.GetInt ("Gun_unlock_2") == 2) {
				gun_2.spriteName="gun_select";
				gun_2.GetComponent<UIButton> ().normalSprite = "gun_select";
			}

			if (PlayerPrefs.GetInt ("Gun_unlock_3") == 3) {
				gun_3.spriteName="gun_select";
				gun_3.GetComponent<UIButton> ().normalSprite = "gun_select";
			}

			if (PlayerPrefs.GetInt ("Gun_unlock_1") == 1) {
				gun_1.spriteName="gun_select";
				gun_1.GetComponent<UIButton> ().normalSprite = "gun_select";
			}
				
		}
			
	}

	/// <summary>
	/// Each purchase trades 10 coins for 10 bullets. With fewer than 10 coins nothing changes and
	/// the board slides in. The prints log the resulting totals either way.
	/// </summary>
	public void BuyBullets(){
		print("buy bullets...");
		if (PlayerPrefs.GetInt("total_coin")>=10) {
			PlayerPrefs.SetInt("total_coin",PlayerPrefs.GetInt("total_coin")-10);
			PlayerPrefs.SetInt("Total_BULLETS",PlayerPrefs.GetInt("Total_BULLETS")+10);
			_totalCoins.text=string.Empty+PlayerPrefs.GetInt("total_coin");
			_totalBullets.text=string.Empty+PlayerPrefs.GetInt("Total_BULLETS");
		} else {
            _noCoinTP.PlayForward();
			print ("SoOrY...!!!  u don't have sufficient coins.");
		}

		print ("total coins available==="+PlayerPrefs.GetInt("total_coin"));
		print ("gun available==="+PlayerPrefs.GetInt("SELECTED_GUN"));
		print ("Bullets available==="+PlayerPrefs.GetInt("Total_BULLETS"));
	}
	public void Return(){
		SceneManager.LoadScene ("ShopSelection");
	}

	/// <summary>
	/// Clears the selection: the selected gun's button drops back to gun_select and SELECTED_GUN
	/// becomes 0. GunGenerator later treats 0 as a fresh profile and resets the choice to gun 1.
	/// </summary>
	public void NoSelectGun(){

		switch (PlayerPrefs.GetInt("SELECTED_GUN")) {
		case 1:
			gun_1.spriteName="gun_select";
			gun_1.GetComponent<UIButton> ().normalSprite = "gun_select";
			break;

		case 2:
			gun_2.spriteName="gun_select";
			gun_2.GetComponent<UIButton> ().normalSprite = "gun_select";

			break;

		case 3:
			gun_3.spriteName="gun_select";
			gun_3.GetComponent<UIButton> ().normalSprite = "gun_select";
			break;

		case 4:
			gun_4.spriteName="gun_select";
			gun_4.GetComponent<UIButton> ().normalSprite = "gun_select";
			break;

		// A value of 0, or anything outside 1 to 4, changes no sprite but still ends with the
		// selection cleared.
		default :
			break;



		}	

		PlayerPrefs.SetInt("SELECTED_GUN",0);
	}

	/// <summary>
	/// GunPosition runs from 0 to 3, so _gunList needs at least four entries. Moving forward parks
	/// the previous gun at x -6133 and brings the next one to x 0; going from 2 to 3, _gunList[2]
	/// moves off and _gunList[3] is centred.
	/// </summary>
	public void ChangeGunIncrease(){
		if (PlayerPrefs.GetInt ("GunPosition") < 3) {
			PlayerPrefs.SetInt ("GunPosition", PlayerPrefs.GetInt ("GunPosition") + 1);

			_gunList [PlayerPrefs.GetInt ("GunPosition") - 1].transform.localPosition = new Vector3(-6133,0,0);
			_gunList [PlayerPrefs.GetInt ("GunPosition")].transform.localPosition = new Vector3(0,0,0);
			right.SetActive (true);
		}
		else{
			left.SetActive (false);
		}
	}
	/// <summary>
	/// The gun at the new index returns to x 0, and the one it replaces is parked at x 6133 on the
	/// opposite side. Going from 1 to 0, _gunList[0] is centred and _gunList[1] moves right.
	/// </summary>
	public void ChangeGunDecrease(){
		if (PlayerPrefs.GetInt ("GunPosition") > 0) {
			PlayerPrefs.SetInt ("GunPosition", PlayerPrefs.GetInt ("GunPosition") - 1);

			_gunList [PlayerPrefs.GetInt ("GunPosition")].transform.localPosition = new Vector3(0,0,0);
			_gunList [PlayerPrefs.GetInt ("GunPosition") + 1].transform.localPosition = new Vector3(6133,0,0);

			left.SetActive (true);
		}
		else{
			right.SetActive (false);
		}
	}
	public void DeActiveNoCoinBoard(){
        // Reverses the tween that PlayForward started on a failed purchase, sliding the board
        // back.
        _noCoinTP.PlayReverse();
	}

	public void PressRight(){
		
				// Shifts the strip one 5521 step left to reveal the next gun; Update then sets the
				// arrows from the new x.
				_movingObject.transform.localPosition = new Vector3(_movingObject.transform.localPosition.x-5521,_movingObject.transform.localPosition.y,_movingObject.transform.localPosition.z);
	}
	public void PressLeft(){
		// Moves the strip back one 5521 step toward x 0, where Update hides the left arrow.
		_movingObject.transform.localPosition = new Vector3(_movingObject.transform.localPosition.x+5521,_movingObject.transform.localPosition.y,_movingObject.transform.localPosition.z);

	}

	public void Play(){
			SceneManager.LoadScene("Selection_page");
	}
}
