/*
 * Handles the player car's contacts. Coins add to the saved total and the level counter, fuel
 * tanks refill the fuel meter, and stickman or endless_path hits set flags. Entering the
 * destination trigger decides whether the level is won or failed. Start clears the shared static
 * flags and finds the UI objects that the collision handlers later write to.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CollectCoin : MonoBehaviour {
	public UISprite fuel_meter;
	public static bool _deadAudioCar;
	private GameObject playing_car;
	public static int cou;
	int cou2;
	int c;
	UILabel collect_coin;
	AudioSource audios;
	bool stop;
	public static int hitCount;
	private float at,tt;
	GameObject BOM;
	public static bool _getDestination;

    void Start()
    {
		// Statics outlive scene loads, so each scene start clears them.
		_deadAudioCar = false;
		_getDestination = false;
		BOM = GameObject.FindWithTag ("bombing");
		hitCount = 0;
		stop = false;
        tt = 0f;
		cou = 0;
		at = 0;
		c = 0;
            // EggCar1 has no coin label, so collect_coin stays null there, and the coin handler
            // skips it in that scene.
            if (SceneManager.GetActiveScene().name != "EggCar1")
            {
                collect_coin = GameObject.FindWithTag("level_collect_coin").GetComponent<UILabel>();
            }
            audios = GetComponent<AudioSource>();
			fuel_meter = GameObject.Find ("fuel_fill").GetComponent<UISprite>();
			playing_car = GameObject.FindWithTag ("playercar");
			fuel_meter.fillAmount = 1;
    }
    void Update()
    {			
			
    }
		
	void OnCollisionEnter2D(Collision2D coll)
	    {	
		
			    if (coll.gameObject.tag == "coin")
			    {
				    // The saved total rises by one per coin across all plays, and a missing key
				    // reads as 0.
				    PlayerPrefs.SetInt ("total_coin", PlayerPrefs.GetInt ("total_coin") + 1);
                if (SceneManager.GetActiveScene().name != "EggCar1")
                {
				    LevelCameraMoving.count_coin++;
				    collect_coin.text = "" + LevelCameraMoving.count_coin;
                }

                Destroy(coll.transform.gameObject);
                if (PlayerPrefs.GetString("sound") == "on")
                {
                    audios.Play();
                }
            }
				
        if(coll.transform.name == "endless_path")
        {
			GameObject.FindWithTag ("playercar").GetComponent<Rigidbody2D> ().freezeRotation = false;
			if(CarGenerate.isTouchEnable)
			{
				CarGenerate.isTouchEnable = false;
			}
		}

			        if (coll.transform.tag == "fuel_tank"){
						// Each tank adds 0.3 to the fill, so 0.5 becomes 0.8, and the tank also
						// resets LevelFwd's empty rate.
						fuel_meter.fillAmount = fuel_meter.fillAmount + 0.3f;
						LevelFwd.fuel_empty_rate = 0;
						Destroy (coll.gameObject);
                   if (SceneManager.GetActiveScene().name == "EggCar1")
                    {
                        // Takes the front entry, so the list shrinks by one with each pickup.
                        GameObject.Find("forward").GetComponent<RunPlayer>().fuel_tank_list.RemoveAt(0);
                    }
                    else
                    {
                        GameObject.Find("forward").GetComponent<LevelFwd>().fuel_tank_list.RemoveAt(0);
                    }

                    }
			         if (coll.transform.root != null)
                {
                    if (coll.transform.root.tag == "Normal_StickMan" || coll.transform.root.tag == "Big_StickMan" || coll.transform.root.tag == "Tall_StickMan" || coll.transform.root.tag == "Hulk_StickMan")
                    {
						_deadAudioCar = true;
                    }
                }

	}
	void OnTriggerEnter2D(Collider2D coll)
	{
        if (coll.gameObject.name == "destination")
        {
                // Reaching the destination wins only if the stickman hit score meets the target,
                // for example 120 against 100. Otherwise the bombing object's level-failed tween
                // is flagged.
                if (DetactCollisionStickman.hittedSpeedScore >= LevelDestroy.hittingTargetScore)
            {
					_getDestination = true;
					LevelCameraMoving.is_level_complete = true;
			}else{
					GameObject.FindWithTag ("bombing").GetComponent<LevelEggCollider> ().level_failed_tween = true;
			}
        }
	}
}
