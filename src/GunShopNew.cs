/*
 * Runs a four-gun shop screen whose state lives in PlayerPrefs: an unlock key per gun,
 * SELECTED_GUN, total_coin and Total_BULLETS. Start rebuilds each gun's cost box, select and
 * selected objects from those keys. Each frame, a left click casts a ray from the main camera, and
 * the matching buy or select method runs, but only while the static
 * InsufficientCoinInShop._noCoinOn is true. Buy methods check and subtract coins, add bullets,
 * save the unlock key and swap the cost box for the select button. When coins are short they slide
 * in the digital store panel and clear _noCoinOn, which blocks shop clicks until
 * InsufficientCoinInShop.Cancel or Play sets it back to true.
 */
using UnityEngine;

public class GunShopNew : MonoBehaviour {
    /// <summary>
    /// Reused by every click in Update to receive the raycast result.
    /// </summary>
    private RaycastHit hit;
    public GameObject _costBoxAR, _costBoxRuger, _costBoxRamington, _costBoxCanarry;
    public GameObject _buyAR, _buyRuger, _buyRamington, _buyCanarry;
    public GameObject _selectAR, _selectRuger, _selectRamington, _selectCanarry;
    public GameObject _selectedAR, _selectedRuger, _selectedRamington, _selectedCanarry;
    public GameObject _buyBullet;
    public TextMesh _availableBullets;
    public TextMesh _availableTotalCoins;
    public GameObject _digitalStore;
    /// <summary>
    /// Whatever is assigned in the inspector is replaced in Start by the TweenPosition on
    /// _digitalStore.
    /// </summary>
    public TweenPosition _tp;
    // Use this for initialization
    void Start() {
        // This has to happen before any buy call, because the insufficient-coin branches call
        // _tp.PlayForward.
        _tp = _digitalStore.GetComponent<TweenPosition>();
        //setting up available bullets in shop________________________________
        _availableBullets.text = "" + PlayerPrefs.GetInt("Total_BULLETS");
        //unlcoking of gun______________________________________________
        if (PlayerPrefs.GetInt("Gun_unlock_1") == 1) {
            // Each unlock key stores its own gun's index (1 to 4) rather than a true/false value;
            // an unset key reads as 0, so a locked gun keeps the scene's default cost box and
            // buttons.
            _costBoxAR.SetActive(false);
            _selectAR.SetActive(true);
            _selectedAR.SetActive(false);
            // Only the gun whose index equals SELECTED_GUN swaps Select for Selected; for example,
            // with guns 1 and 3 unlocked and SELECTED_GUN 3, gun 1 shows Select and gun 3 shows
            // Selected.
            if (PlayerPrefs.GetInt("SELECTED_GUN") == 1) {
                _selectAR.SetActive(false);
                _selectedAR.SetActive(true);
            }
        }
        if (PlayerPrefs.GetInt("Gun_unlock_2") == 2) {
            _costBoxRuger.SetActive(false);
            _selectRuger.SetActive(true);
            _selectedRuger.SetActive(false);
            if (PlayerPrefs.GetInt("SELECTED_GUN") == 2) {
                _selectRuger.SetActive(false);
                _selectedRuger.SetActive(true);
            }
        }
        if (PlayerPrefs.GetInt("Gun_unlock_3") == 3) {
            _costBoxRamington.SetActive(false);
            _selectRamington.SetActive(true);
            _selectedRamington.SetActive(false);
            if (PlayerPrefs.GetInt("SELECTED_GUN") == 3) {
                _selectRamington.SetActive(false);
                _selectedRamington.SetActive(true);
            }
        }
        if (PlayerPrefs.GetInt("Gun_unlock_4") == 4) {
            _costBoxCanarry.SetActive(false);
            _selectCanarry.SetActive(true);
            _selectedCanarry.SetActive(false);
            if (PlayerPrefs.GetInt("SELECTED_GUN") == 4) {
                _selectCanarry.SetActive(false);
                _selectedCanarry.SetActive(true);
            }
        }
    }
    // Update is called once per frame
    void Update() {
        // A click is ignored while _noCoinOn is false, which is the case from a failed purchase
        // until InsufficientCoinInShop.Cancel or Play runs.
        if (Input.GetMouseButtonDown(0) == true && InsufficientCoinInShop._noCoinOn == true) {
            Ray rays = Camera.main.ScreenPointToRay(Input.mousePosition);
            // This is a 3D raycast with a reach of 100 units, so the shop buttons need 3D
            // colliders; a hit on any other object matches none of the checks below.
            if (Physics.Raycast(rays, out hit, 100f)) {
                // Each target is matched by GameObject reference against the inspector fields.
                if (hit.collider.gameObject == _buyAR)
                {
                    BuyARGun();
                }
                if (hit.collider.gameObject == _selectAR)
                {
                    SelectARGun();
                }
                if (hit.collider.gameObject == _buyRuger)
                {
                    BuyRugerGun();
                }
                if (hit.collider.gameObject == _selectRuger)
                {
                    SelectRugerGun();
                }
                if (hit.collider.gameObject == _buyRamington)
                {
                    BuyRamingtonGun();
                }
                if (hit.collider.gameObject == _selectRamington)
                {
                    SelectRamingtonGun();
                }
                if (hit.collider.gameObject == _buyCanarry)
                {
                    BuyCannaryGun();
                }
                if (hit.collider.gameObject == _selectCanarry)
                {
                    SelectCannaryGun();
                }
                if (hit.collider.gameObject == _buyBullet) {
                    BuyBullets();
                }
            }
        }
    }
    //buygung function___________________________
    //1st gun_________________
    public void BuyARGun() {
        // The first gun has no coin check: the guard only stops a repeat unlock. The first call
        // adds 10 bullets, saves key value 1 and selects the gun.
        if (PlayerPrefs.GetInt("Gun_unlock_1") != 1) {
            PlayerPrefs.SetInt("Total_BULLETS", PlayerPrefs.GetInt("Total_BULLETS") + 10);
            _availableBullets.text = "" + PlayerPrefs.GetInt("Total_BULLETS");
            PlayerPrefs.SetInt("Gun_unlock_1", 1);
            _costBoxAR.SetActive(false);
            _selectAR.SetActive(true);
            // This runs after the unlock key is saved, so the unlock check inside SelectARGun
            // passes.
            SelectARGun();
        }
    }
    public void SelectARGun() {
        // Selecting a locked gun does nothing, so a click on its select object cannot change
        // SELECTED_GUN.
        if (PlayerPrefs.GetInt("Gun_unlock_1") == 1) {
            PlayerPrefs.SetInt("SELECTED_GUN", 1);
            _selectAR.SetActive(false);
            _selectedAR.SetActive(true);
            // Only unlocked guns get their markers reset to Select; locked guns keep their cost
            // boxes untouched.
            if (PlayerPrefs.GetInt("Gun_unlock_2") == 2) {
                _selectRuger.SetActive(true);
                _selectedRuger.SetActive(false);
            }
            if (PlayerPrefs.GetInt("Gun_unlock_3") == 3) {
                _selectRamington.SetActive(true);
                _selectedRamington.SetActive(false);
            }
            if (PlayerPrefs.GetInt("Gun_unlock_4") == 4) {
                _selectCanarry.SetActive(true);
                _selectedCanarry.SetActive(false);
            }
        }
    }
    //2nd gun_________________________________________________________________
    public void BuyRugerGun() {
        // If the gun is locked and coins are below 400, the panel opens. If it is locked and coins
        // are 400 or more, it is bought. If it is already unlocked, neither branch runs. For
        // example, 450 coins leaves 50 coins and adds 20 bullets.
        if (PlayerPrefs.GetInt("total_coin") < 400 && PlayerPrefs.GetInt("Gun_unlock_2") != 2) {
            _tp.PlayForward();
            // Clearing the static flag stops Update from handling any shop clicks until the panel
            // is closed.
            InsufficientCoinInShop._noCoinOn = false;
            print("insufficient coin____________2");
        }
        else if (PlayerPrefs.GetInt("total_coin") >= 400 && PlayerPrefs.GetInt("Gun_unlock_2") != 2) {
            PlayerPrefs.SetInt("Total_BULLETS", PlayerPrefs.GetInt("Total_BULLETS") + 20);
            // PlayerPrefs is written first and the labels are then read back from it, so the text
            // matches the stored values.
            PlayerPrefs.SetInt("total_coin", PlayerPrefs.GetInt("total_coin") - 400);
            _availableBullets.text = "" + PlayerPrefs.GetInt("Total_BULLETS");
            _availableTotalCoins.text = "" + PlayerPrefs.GetInt("total_coin");
            PlayerPrefs.SetInt("Gun_unlock_2", 2);
            _costBoxRuger.SetActive(false);
            // Unlike the first gun, buying this one does not select it; the player must click its
            // select object.
            _selectRuger.SetActive(true);
        }
    }
    public void SelectRugerGun() {
        if (PlayerPrefs.GetInt("Gun_unlock_2") == 2 && PlayerPrefs.GetInt("Gun_unlock_2") == 2) {
            // Writing 2 deselects whichever gun held SELECTED_GUN before; the branches below
            // restore Select on the other unlocked guns.
            PlayerPrefs.SetInt("SELECTED_GUN", 2);
            _selectRuger.SetActive(false);
            _selectedRuger.SetActive(true);
            if (PlayerPrefs.GetInt("Gun_unlock_1") == 1) {
                _selectAR.SetActive(true);
                _selectedAR.SetActive(false);
            }
            if (PlayerPrefs.GetInt("Gun_unlock_3") == 3) {
                _selectRamington.SetActive(true);
                _selectedRamington.SetActive(false);
            }
            if (PlayerPrefs.GetInt("Gun_unlock_4") == 4) {
                _selectCanarry.SetActive(true);
                _selectedCanarry.SetActive(false);
            }
        }
    }
    //3rd gun__________________________________________________________________________
    public void BuyRamingtonGun() {
        // This follows the same pattern as the second gun, at 800 coins and 30 added bullets; for
        // example, 1000 coins leaves 200.
        if (PlayerPrefs.GetInt("total_coin") < 800 && PlayerPrefs.GetInt("Gun_unlock_3") != 3) {
            _tp.PlayForward();
            InsufficientCoinInShop._noCoinOn = false;
            print("insufficient coin____________3");

        }
        else if (PlayerPrefs.GetInt("total_coin") >= 800 && PlayerPrefs.GetInt("Gun_unlock_3") != 3) {
            PlayerPrefs.SetInt("Total_BULLETS", PlayerPrefs.GetInt("Total_BULLETS") + 30);
            PlayerPrefs.SetInt("total_coin", PlayerPrefs.GetInt("total_coin") - 800);
            _availableBullets.text = "" + PlayerPrefs.GetInt("Total_BULLETS");
            _availableTotalCoins.text = "" + PlayerPrefs.GetInt("total_coin");
            PlayerPrefs.SetInt("Gun_unlock_3", 3);
            _costBoxRamington.SetActive(false);
            _selectRamington.SetActive(true);
        }
    }
    public void SelectRamingtonGun() {
        if (PlayerPrefs.GetInt("Gun_unlock_3") == 3 && PlayerPrefs.GetInt("Gun_unlock_3") == 3) {
            // This gun's selected marker is shown, and every other unlocked gun is reset to
            // Select.
            PlayerPrefs.SetInt("SELECTED_GUN", 3);
            _selectRamington.SetActive(false);
            _selectedRamington.SetActive(true);
            if (PlayerPrefs.GetInt("Gun_unlock_1") == 1) {
                _selectAR.SetActive(true);
                _selectedAR.SetActive(false);
            }
            if (PlayerPrefs.GetInt("Gun_unlock_2") == 2) {
                _selectRuger.SetActive(true);
                _selectedRuger.SetActive(false);
            }
            if (PlayerPrefs.GetInt("Gun_unlock_4") == 4) {
                _selectCanarry.SetActive(true);
                _selectedCanarry.SetActive(false);
            }
        }
    }
    //4th gun______________________________________________
    public void BuyCannaryGun() {
        // This follows the same pattern at 1500 coins and adds 10 bullets; for example, 1600 coins
        // leaves 100.
        if (PlayerPrefs.GetInt("total_coin") < 1500 && PlayerPrefs.GetInt("Gun_unlock_4") != 4) {
            _tp.PlayForward();
            InsufficientCoinInShop._noCoinOn = false;
            print("insufficient coin____________4");

        }
        else if (PlayerPrefs.GetInt("total_coin") >= 1500 && PlayerPrefs.GetInt("Gun_unlock_4") != 4) {
            PlayerPrefs.SetInt("Total_BULLETS", PlayerPrefs.GetInt("Total_BULLETS") + 10);
            PlayerPrefs.SetInt("total_coin", PlayerPrefs.GetInt("total_coin") - 1500);
            _availableBullets.text = "" + PlayerPrefs.GetInt("Total_BULLETS");
            _availableTotalCoins.text = "" + PlayerPrefs.GetInt("total_coin");
            PlayerPrefs.SetInt("Gun_unlock_4", 4);
            _costBoxCanarry.SetActive(false);
            _selectCanarry.SetActive(true);
        }
    }
    public void SelectCannaryGun() {
        if (PlayerPrefs.GetInt("Gun_unlock_4") == 4 && PlayerPrefs.GetInt("Gun_unlock_4") == 4) {
            // The fourth gun becomes the selected gun, and the other unlocked guns go back to
            // Select.
            PlayerPrefs.SetInt("SELECTED_GUN", 4);
            _selectCanarry.SetActive(false);
            _selectedCanarry.SetActive(true);
            if (PlayerPrefs.GetInt("Gun_unlock_1") == 1) {
                _selectAR.SetActive(true);
                _selectedAR.SetActive(false);
            }
            if (PlayerPrefs.GetInt("Gun_unlock_2") == 2) {
                _selectRuger.SetActive(true);
                _selectedRuger.SetActive(false);
            }
            if (PlayerPrefs.GetInt("Gun_unlock_3") == 3) {
                _selectRamington.SetActive(true);
                _selectedRamington.SetActive(false);
            }
        }
    }
    //bullet buy function__________________________________________________
    public void BuyBullets() {
        // Bullets cost 10 coins per pack of 10 and have no unlock state. For example, 25 coins
        // allows two packs leaving 5, and a third click opens the panel.
        if (PlayerPrefs.GetInt("total_coin") >= 10) {
            PlayerPrefs.SetInt("total_coin", PlayerPrefs.GetInt("total_coin") - 10);
            PlayerPrefs.SetInt("Total_BULLETS", PlayerPrefs.GetInt("Total_BULLETS") + 10);
            _availableBullets.text = "" + PlayerPrefs.GetInt("Total_BULLETS");
            _availableTotalCoins.text = "" + PlayerPrefs.GetInt("total_coin");
        }
        else {
            // The static flag is cleared together with the tween, as in the gun purchases, so shop
            // clicks stay blocked while the panel is up.
            InsufficientCoinInShop._noCoinOn = false;
            _tp.PlayForward();
            print("SoOrY...!!!  u don't have sufficient coins.");
        }
    }
}
