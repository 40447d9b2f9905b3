/*
 * Handles a stickman body part being hit by the player's car or by a bullet. It updates the
 * StickmanGetHealth and KinameticRelease components on the stickman's root, scores the hit, and
 * shows feedback. Start reads the level mode, the level number and the scene to decide where the
 * car's speed will come from, and it caches the hit sprite and the car health bar. For a car hit,
 * the root tag and the selected car set the car health lost, the speed tiers set the points, and
 * an impulse pushes the part. For a bullet hit, the selected gun and the root tag set the points,
 * which go to the static hittedSpeedScore and, in some cases, to the PlayerPrefs key END_SCORE.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DetactCollisionStickman : MonoBehaviour {
	
	/// <summary>
	/// Static, so it is shared by every instance, and each instance's Start sets it back to false.
	/// </summary>
	public static bool _rbKinameticTrue;
	public GameObject blood;
	GameObject blood1;
	public bool firstScoreHitBycar;
	/// <summary>
	/// Set once in Start, with at most one of the four set to 1: an R flag makes car hits read
	/// LevelBwd.speed_bwd, and an N flag makes them read LevelFwd.speed_fwd.
	/// </summary>
	int moding_1R,moding_2R,moding_1N,moding_2N;
	float hitting_Speed=0;
	int hitPeScore=0;
	/// <summary>
	/// A static running total shared by all stickman parts. Every instance's Start resets it to 0,
	/// so it only counts hits made after the most recent Start.
	/// </summary>
	public static int hittedSpeedScore=0;
	public GameObject GetPointPopup;
	public int _bulletPeScore=0;
	public bool _GUIActivate=false;
	TweenColor tc;
	public Sprite _hitChangeSprite;
	public string _changeName;
	/// <summary>
	/// When the root tag or the select_car value matches no case, this keeps its previous value,
	/// which is 0 at first.
	/// </summary>
	float carReduceHealth;
	GameObject carhealth;
	public string _sceneName;
	// Use this for initialization
	void Start () {
		_sceneName = SceneManager.GetActiveScene ().name;
			_GUIActivate = false;
		_bulletPeScore=0;
		_rbKinameticTrue=false;
		firstScoreHitBycar=false;
		hitting_Speed=0;
		hitPeScore = 0;
		hittedSpeedScore = 0;
		// Replaces any inspector value with the GetPoints prefab from Resources. The popup code
		// needs that prefab to have TweenPosition and TextMesh components.
		GetPointPopup=Resources.Load("GetPoints")  as GameObject;
		tc = GetComponent<TweenColor> ();
		// Looked up once by tag. Both car hit paths call CarReduce on it, so an object with this
		// tag must exist when Start runs.
		carhealth=GameObject.FindWithTag("carhealthbar");
		if (this.transform.root.tag == "Big_StickMan") {
			_changeName = transform.GetComponent<SpriteRenderer> ().sprite.name;
			// The hit sprite path is the folder, then the current sprite name, then "1". For
			// example, a sprite named arm loads big_stickman_hit_image/arm1, which is swapped in
			// when the part is hit.
			_hitChangeSprite = Resources.Load ("big_stickman_hit_image/"+_changeName+"1",typeof(Sprite))as Sprite;
		} else if (this.transform.root.tag == "Hulk_StickMan") {
			_changeName = transform.GetComponent<SpriteRenderer> ().sprite.name;
			_hitChangeSprite = Resources.Load ("hulk_stickman_hit_image/" + _changeName + "1", typeof(Sprite))as Sprite;
		}

		// Example: mode 1 with level 9 sets moding_1R, and mode 2 with level 5 sets moding_2N. Any
		// other mode leaves all four flags at 0, so a car hit only reads a speed in the EggCar1
		// scene and otherwise uses 0.
		if (PlayerPrefs.GetInt ("mode") == 1) {
			switch (PlayerPrefs.GetInt ("select_level")) {
			case 4:
				moding_1R = 1;
				break;
			case 6:
				moding_1R = 1;
				break;
			case 9:
				moding_1R = 1;
				break;
			case 20:
				moding_1R = 1;
				break;
			case 23:
				moding_1R = 1;
				break;
			case 24:
				moding_1R = 1;
				break;
			case 14:
				moding_1R = 1;
				break;
			default:
				moding_1N = 1;
                                    break;
			}
		} else if (PlayerPrefs.GetInt ("mode") == 2) {
			switch (PlayerPrefs.GetInt ("select_level")) {
			case 2:
				moding_2R = 1;
				break;
			case 3:
				moding_2R = 1;
				break;
			case 7:
				moding_2R = 1;
				break;
			case 10:
				moding_2R = 1;
				break;
			default:
				moding_2N = 1;
				break;
			}
		}
	}
	// Update is called once per frame
	void Update () {
	}

	void OnCollisionEnter2D(Collision2D coll){
		if (coll.transform.tag == "playercar" || coll.transform.tag == "tyre_stick_L") {
			// The R flags are checked first, then the N flags, then the scene name. This order
			// picks the single speed source used for scoring and for the impulse.
			if (moding_1R == 1 || moding_2R == 1) {
				print ("eggcar1 hitting speed get1");
				hitting_Speed = LevelBwd.speed_bwd;
			}
			else if (moding_1N == 1 || moding_2N == 1) {
				print ("eggcar1 hitting speed get2");
				hitting_Speed = LevelFwd.speed_fwd;}
			else if (SceneManager.GetActiveScene ().name == "EggCar1") {
				print ("eggcar1 hitting speed get3");
				hitting_Speed = RunPlayer.speed_fwd;}
			// hitBullets is capped at max_bullet, and the health bar is only reduced while the
			// count is below that cap.
			if (transform.root.GetComponent<StickmanGetHealth> ().hitBullets < transform.root.GetComponent<StickmanGetHealth> ().max_bullet) {
				transform.root.GetComponent<StickmanGetHealth> ().hitBullets++;
				transform.root.GetComponent<StickmanGetHealth> ().HealthBarReduce ();
			}
			// Car damage and the kinematic release happen only while _functionON is true. This
			// also sets the flag that lets the score block below run.
			if (transform.root.GetComponent<KinameticRelease> ()._functionON) {
			
				transform.root.GetComponent<StickmanGetHealth> ().firstScoreHitBycar = true;
				if (transform.root.tag == "Normal_StickMan") {
					switch (PlayerPrefs.GetInt ("select_car")) {
					case 1:
						carReduceHealth = 3;
						break;
					case 2:
						carReduceHealth = 1.9f;
						break;
					case 3:
						carReduceHealth = 1.42f;
						break;
					case 4:
						carReduceHealth = .99f;
						break;
					}
				} else if (transform.root.tag == "Big_StickMan") {
					switch (PlayerPrefs.GetInt ("select_car")) {
					case 1:
						carReduceHealth = 6;
						break;
					case 2:
						carReduceHealth = 4;
						break;
					case 3:
						carReduceHealth = 3;
						break;
					case 4:
						carReduceHealth = .24f;
						break;
					}
				} else if (transform.root.tag == "Tall_StickMan") {
					switch (PlayerPrefs.GetInt ("select_car")) {
					case 1:
						carReduceHealth = 9;
						break;
					case 2:
						carReduceHealth = 9;
						break;
					case 3:
						carReduceHealth = 4;
						break;
					case 4:
						carReduceHealth = 3;
						break;
					}
				} else if (transform.root.tag == "Hulk_StickMan") {
					carReduceHealth = 10;
					print ("hitted hulkman");
				}
				// Reduces the car's health by the value picked above. For example, a Normal
				// stickman with select_car 2 costs the car 1.9.
				carhealth.GetComponent<CarReduceHealthBar> ().CarReduce (carReduceHealth);

				transform.root.GetComponent<KinameticRelease> ().OnRealisingKinametic ();}
				// The score block sits outside the _functionON check. It runs on any car contact
				// while the flag is true, including when a bullet hit set it, and it clears the
				// flag so each setting scores only once.
				if (transform.root.GetComponent<StickmanGetHealth> ().firstScoreHitBycar) {
					transform.root.GetComponent<StickmanGetHealth> ().firstScoreHitBycar = false;

					if (transform.root.tag == "Normal_StickMan") {
						// Example: speed 650 gives 60 points.
						if (hitting_Speed >= 250 && hitting_Speed <= 450) {


							// Points are added to hittedSpeedScore only while restBullet is above
							// 0.
							if (transform.root.gameObject.GetComponent<StickmanGetHealth> ().restBullet > 0) {
								hitPeScore = 10;
								hittedSpeedScore = hittedSpeedScore + hitPeScore;			
							}
						} else if (hitting_Speed > 450 && hitting_Speed <= 600) {
							if (transform.root.gameObject.GetComponent<StickmanGetHealth> ().restBullet > 0) {
								hitPeScore = 30;
								hittedSpeedScore = hittedSpeedScore + hitPeScore;}
						} else if (hitting_Speed > 600 && hitting_Speed <= 700) {
							if (transform.root.gameObject.GetComponent<StickmanGetHealth> ().restBullet > 0) 
							{hitPeScore = 60;
								hittedSpeedScore = hittedSpeedScore + hitPeScore;}
						} else if (hitting_Speed > 700 && hitting_Speed <= 800) {
							if (transform.root.gameObject.GetComponent<StickmanGetHealth> ().restBullet > 0) 
							{hitPeScore = 100;
								hittedSpeedScore = hittedSpeedScore + hitPeScore;}
						} else {
							hitPeScore = 0;
							if (transform.root.gameObject.GetComponent<StickmanGetHealth> ().restBullet > 0) 
							{hittedSpeedScore = hittedSpeedScore + hitPeScore;}
						}
						// Example: a speed of 800 with a deltaTime of 0.02 gives an impulse of 800
						// * 0.02 / 800 = 0.02 along x.
						transform.gameObject.GetComponent<Rigidbody2D> ().AddForce (new Vector2 ((hitting_Speed * Time.deltaTime / 800f), 0f), ForceMode2D.Impulse);

					} else if (transform.root.tag == "Big_StickMan") {
						if (hitting_Speed >= 701 && hitting_Speed <= 800) {
							if (transform.root.gameObject.GetComponent<StickmanGetHealth> ().restBullet > 0) {
								hitPeScore = 80;
								hittedSpeedScore = hittedSpeedScore + hitPeScore;
							}

						} else {
							hitPeScore = 0;
							if (transform.root.gameObject.GetComponent<StickmanGetHealth> ().restBullet > 0) {
								hittedSpeedScore = hittedSpeedScore + hitPeScore;}
						}
						// Uses half the speed, so the same 800 at a deltaTime of 0.02 gives an
						// impulse of 0.01.
						transform.gameObject.GetComponent<Rigidbody2D> ().AddForce (new Vector2 ((hitting_Speed / 2 * Time.deltaTime / 800f), 0f), ForceMode2D.Impulse);
					} else if (transform.root.tag == "Tall_StickMan") {
						if (hitting_Speed >= 701 && hitting_Speed <= 800) {
							if (transform.root.gameObject.GetComponent<StickmanGetHealth> ().restBullet > 0) 
							{hitPeScore = 60;
								hittedSpeedScore = hittedSpeedScore + hitPeScore;}

						} else {
							hitPeScore = 0;
							if (transform.root.gameObject.GetComponent<StickmanGetHealth> ().restBullet > 0) 
							{hittedSpeedScore = hittedSpeedScore + hitPeScore;}
						}
						// Divides the speed by 1.2, so 800 at a deltaTime of 0.02 gives an impulse
						// of about 0.0167.
						transform.gameObject.GetComponent<Rigidbody2D> ().AddForce (new Vector2 ((hitting_Speed / 1.2f * Time.deltaTime / 800f), 0f), ForceMode2D.Impulse);

					} else if (transform.root.tag == "Hulk_StickMan") {
						if (hitting_Speed >= 701 && hitting_Speed <= 800) {
							if (transform.root.gameObject.GetComponent<StickmanGetHealth> ().restBullet > 0) {
								hitPeScore = 30;			
								hittedSpeedScore = hittedSpeedScore + hitPeScore;
							}
						} else {
							hitPeScore = 0;
							if (transform.root.gameObject.GetComponent<StickmanGetHealth> ().restBullet > 0) {
								hittedSpeedScore = hittedSpeedScore + hitPeScore;}
						}
						// A Hulk stickman gets no impulse. Instead it costs the car another 10
						// health here and calls DestroyCarHitHulk on its root.
						carReduceHealth = 10;
						carhealth.GetComponent<CarReduceHealthBar> ().CarReduce (carReduceHealth);
						transform.root.GetComponent<StickmanGetHealth> ().DestroyCarHitHulk ();
						print ("hitted hulkman by car");
					}

					// Adds hitPeScore to END_SCORE, which is kept across scenes in PlayerPrefs.
					PlayerPrefs.SetInt ("END_SCORE",PlayerPrefs.GetInt ("END_SCORE")+hitPeScore);
					// The popup is placed 1 unit above the root's first child, at the root's x and
					// z. It then tweens from this part's position to 5 units right and 15 units
					// up.
					GameObject scoring = Instantiate (GetPointPopup, new Vector3 (this.transform.root.position.x, this.transform.root.GetChild (0).position.y + 1f, this.transform.root.position.z), Quaternion.identity);
					scoring.GetComponent<TweenPosition> ().from = this.transform.position;
					scoring.GetComponent<TweenPosition> ().to = new Vector3 (transform.position.x + 5, transform.position.y + 15, transform.position.z);
					TextMesh pointing = scoring.GetComponent<TextMesh> ();
					pointing.text = "" + hitPeScore;
					// The popup is removed after half a second, which is about the length of its
					// tween.
					Destroy (scoring, .5f);


				}
			// Gives visual feedback on every car contact: Tall and Normal parts are tinted red,
			// while Big and Hulk parts swap to the hit sprite loaded in Start.
			if (transform.root.tag == "Tall_StickMan" || transform.root.tag == "Normal_StickMan") {
				transform.gameObject.GetComponent<SpriteRenderer> ().color = Color.red;
				}else if (transform.root.tag == "Big_StickMan" || transform.root.tag == "Hulk_StickMan") {
				transform.GetComponent<SpriteRenderer>().sprite=_hitChangeSprite;
				}
			
			Instantiate (blood, transform.position, Quaternion.identity);
		}
		if (coll.transform.tag == "Bullet_tag") {

			if (transform.root.tag == "Tall_StickMan" || transform.root.tag == "Normal_StickMan") {
				transform.gameObject.GetComponent<SpriteRenderer> ().color = Color.red;
			}else if (transform.root.tag == "Big_StickMan" || transform.root.tag == "Hulk_StickMan") {
				transform.GetComponent<SpriteRenderer>().sprite=_hitChangeSprite;
			}
			// Only the count is raised here. HealthBarReduce is called inside each gun branch, so
			// it runs only when SELECTED_GUN is 1 to 4.
			if (transform.root.GetComponent<StickmanGetHealth> ().hitBullets < transform.root.GetComponent<StickmanGetHealth> ().max_bullet) {
				transform.root.GetComponent<StickmanGetHealth> ().hitBullets++;

			}
			// Releases the kinematic body and sets firstScoreHitBycar. The next car contact will
			// then run the speed scoring block.
			if (transform.root.GetComponent<KinameticRelease> ()._functionON) {
				transform.root.GetComponent<StickmanGetHealth> ().firstScoreHitBycar = true;
				transform.root.GetComponent<KinameticRelease> ().OnRealisingKinametic ();
			}
			// The points come from a table of gun by stickman type. For example, gun 3 on a Tall
			// stickman gives 50, and gun 4 on a Hulk stickman gives 200.
			if (PlayerPrefs.GetInt ("SELECTED_GUN") == 1) { 
				if (transform.root.tag == "Normal_StickMan") {
					// Only gun 1 on a Normal stickman does extra work: an optional colour change,
					// plus a small impulse of 5 * deltaTime / 800 when restBullet is above 0.
					if(transform.root.GetComponent<KinameticRelease> ().colorRed)
						transform.root.GetComponent<KinameticRelease> ().normalStickmanColorRed ();		
					_bulletPeScore = 100;
					if (transform.root.gameObject.GetComponent<StickmanGetHealth> ().restBullet > 0)
					{hittedSpeedScore = hittedSpeedScore + _bulletPeScore;
						transform.gameObject.GetComponent<Rigidbody2D> ().AddForce (new Vector2 ((5 * Time.deltaTime / 800f), 0f), ForceMode2D.Impulse);
					}
				} else if (transform.root.tag == "Big_StickMan") {
					_bulletPeScore = 50;
					if (transform.root.gameObject.GetComponent<StickmanGetHealth> ().restBullet > 0)
						hittedSpeedScore = hittedSpeedScore + _bulletPeScore;
				} else if (transform.root.tag == "Tall_StickMan") {
					_bulletPeScore = 20;
					if (transform.root.gameObject.GetComponent<StickmanGetHealth> ().restBullet > 0)
						hittedSpeedScore = hittedSpeedScore + _bulletPeScore;
				} else if (transform.root.tag == "Hulk_StickMan") {
					_bulletPeScore = 10;
					if (transform.root.gameObject.GetComponent<StickmanGetHealth> ().restBullet > 0)
						hittedSpeedScore = hittedSpeedScore + _bulletPeScore;
				}
				transform.root.GetComponent<StickmanGetHealth> ().HealthBarReduce ();
			// Bullet points reach END_SCORE only in the EggCar1 scene and only while restBullet is
			// above 0. In other scenes they go only to hittedSpeedScore.
			if (transform.root.gameObject.GetComponent<StickmanGetHealth> ().restBullet > 0 && _sceneName == "EggCar1") {
					
					PlayerPrefs.SetInt ("END_SCORE",PlayerPrefs.GetInt ("END_SCORE")+_bulletPeScore);
				}
				;
			} else if (PlayerPrefs.GetInt ("SELECTED_GUN") == 2) {
				if (transform.root.tag == "Normal_StickMan") {
					_bulletPeScore = 100;
					if (transform.root.gameObject.GetComponent<StickmanGetHealth> ().restBullet > 0)
						hittedSpeedScore = hittedSpeedScore + _bulletPeScore;
				} else if (transform.root.tag == "Big_StickMan") {
					_bulletPeScore = 70;
					if (transform.root.gameObject.GetComponent<StickmanGetHealth> ().restBullet > 0)
						hittedSpeedScore = hittedSpeedScore + _bulletPeScore;
				} else if (transform.root.tag == "Tall_StickMan") {
					print ("tall bullet fire score 40");
					_bulletPeScore = 40;
					if (transform.root.gameObject.GetComponent<StickmanGetHealth> ().restBullet > 0)
						hittedSpeedScore = hittedSpeedScore + _bulletPeScore;
				} else if (transform.root.tag == "Hulk_StickMan") {
					_bulletPeScore = 20;
					if (transform.root.gameObject.GetComponent<StickmanGetHealth> ().restBullet > 0)
						hittedSpeedScore = hittedSpeedScore + _bulletPeScore;
				}
				transform.root.GetComponent<StickmanGetHealth> ().HealthBarReduce ();
			if (transform.root.gameObject.GetComponent<StickmanGetHealth> ().restBullet > 0 && _sceneName == "EggCar1") {
					
					PlayerPrefs.SetInt ("END_SCORE",PlayerPrefs.GetInt ("END_SCORE")+_bulletPeScore);
				}
				;
			} else if (PlayerPrefs.GetInt ("SELECTED_GUN") == 3) {
				if (transform.root.tag == "Normal_StickMan") {
					_bulletPeScore = 100;
					if (transform.root.gameObject.GetComponent<StickmanGetHealth> ().restBullet > 0)
						hittedSpeedScore = hittedSpeedScore + _bulletPeScore;
				} else if (transform.root.tag == "Big_StickMan") {
					_bulletPeScore = 80;
					if (transform.root.gameObject.GetComponent<StickmanGetHealth> ().restBullet > 0)
						hittedSpeedScore = hittedSpeedScore + _bulletPeScore;
				} else if (transform.root.tag == "Tall_StickMan") {
					_bulletPeScore = 50;
					if (transform.root.gameObject.GetComponent<StickmanGetHealth> ().restBullet > 0 && transform.root.gameObject.GetComponent<StickmanGetHealth> ().restBullet > 0)
						hittedSpeedScore = hittedSpeedScore + _bulletPeScore;
				} else if (transform.root.tag == "Hulk_StickMan") {
					_bulletPeScore = 40;
					if (transform.root.gameObject.GetComponent<StickmanGetHealth> ().restBullet > 0)
						hittedSpeedScore = hittedSpeedScore + _bulletPeScore;
				}
				transform.root.GetComponent<StickmanGetHealth> ().HealthBarReduce ();
			if (transform.root.gameObject.GetComponent<StickmanGetHealth> ().restBullet > 0 && _sceneName == "EggCar1") {
					
					PlayerPrefs.SetInt ("END_SCORE",PlayerPrefs.GetInt ("END_SCORE")+_bulletPeScore);
				}
				;
			} else if (PlayerPrefs.GetInt ("SELECTED_GUN") == 4) {
				if (transform.root.tag == "Normal_StickMan") {
					_bulletPeScore = 100;
					if (transform.root.gameObject.GetComponent<StickmanGetHealth> ().restBullet > 0)
						hittedSpeedScore = hittedSpeedScore + _bulletPeScore;
				} else if (transform.root.tag == "Big_StickMan") {
					_bulletPeScore = 150;
					if (transform.root.gameObject.GetComponent<StickmanGetHealth> ().restBullet > 0)
						hittedSpeedScore = hittedSpeedScore + _bulletPeScore;
				} else if (transform.root.tag == "Tall_StickMan") {
					_bulletPeScore = 120;
					if (transform.root.gameObject.GetComponent<StickmanGetHealth> ().restBullet > 0)
						hittedSpeedScore = hittedSpeedScore + _bulletPeScore;
				} else if (transform.root.tag == "Hulk_StickMan") {
					_bulletPeScore = 200;
					if (transform.root.gameObject.GetComponent<StickmanGetHealth> ().restBullet > 0)
						hittedSpeedScore = hittedSpeedScore + _bulletPeScore;
				}
				transform.root.GetComponent<StickmanGetHealth> ().HealthBarReduce ();
			if (transform.root.gameObject.GetComponent<StickmanGetHealth> ().restBullet > 0 && _sceneName == "EggCar1") {
					
					PlayerPrefs.SetInt ("END_SCORE",PlayerPrefs.GetInt ("END_SCORE")+_bulletPeScore);
				}
				;
			}
			// This reads StickmanGetHealth from the direct parent rather than from the root. The
			// bullet popup therefore expects this part to be an immediate child of the object that
			// holds that component.
			if (gameObject.transform.parent.GetComponent<StickmanGetHealth> ().restBullet > 0) {
				_GUIActivate = true;
				GameObject scoring = Instantiate (GetPointPopup, new Vector3 (this.transform.root.position.x, this.transform.root.GetChild (0).position.y + 1f, this.transform.root.position.z), Quaternion.identity);
				scoring.GetComponent<TweenPosition> ().from = this.transform.position;
				scoring.GetComponent<TweenPosition> ().to = new Vector3 (transform.position.x, transform.position.y + 2, transform.position.z);
				TextMesh pointing = scoring.GetComponent<TextMesh> ();
				// If SELECTED_GUN is not 1 to 4, _bulletPeScore keeps its last value, which is 0
				// after Start.
				pointing.text = "" + _bulletPeScore;
				Destroy (scoring, .5f);
			}
			// Blood is spawned on every bullet contact, and the spawned instance is kept in
			// blood1.
			blood1=	Instantiate (blood, transform.position, Quaternion.identity);

		}
	}
}
