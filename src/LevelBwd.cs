/*
 * Pushes the player car backward while this object is held down. OnMouseDown sets flag and
 * OnMouseUp clears it. FixedUpdate ramps the static speed_bwd and applies it each step as a
 * leftward impulse on the playercar body. Fuel drains through the shared LevelFwd.fuel_empty_rate.
 * In the mode_1R or mode_2R case, a 300 boost is added once while the booster meter has charge.
 * Everything waits for LevelCameraMoving.loading_wait and stops pushing once the failed or
 * complete tween flags are set.
 */
using UnityEngine;

public class LevelBwd : MonoBehaviour {
    public GameObject bwd;
    public static float speed_bwd;
    private bool flag;
    private GameObject bom;
    private AudioSource audios;
    private int level_no, player_no;
    private GameObject troly, playercar;
    private RaycastHit hit;
    public float speedFactor_bwd;
    public UISprite fuel_meter;
    public int mode_1R;
    public int mode_1N;
    public int mode_2N;
    public int mode_2R;
    public bool getBoostingActive;
    public bool _decreaseBoostingActive;
    public UISprite booster_meter;
    // Use this for initialization
    void Start() {
        getBoostingActive = true;
        _decreaseBoostingActive = true;
        speedFactor_bwd = 0;
        speed_bwd = 0;
        bom = GameObject.FindWithTag("bombing");
        audios = GetComponent<AudioSource>();
        level_no = PlayerPrefs.GetInt("select_level");
        player_no = GameObject.Find("carGenerate").GetComponent<CarGenerate>().car_no;
        playercar = GameObject.FindWithTag("playercar");
        fuel_meter = GameObject.Find("fuel_fill").GetComponent<UISprite>();
        booster_meter = GameObject.Find("Booster_fill").GetComponent<UISprite>();
        // At most one of the four mode ints becomes 1. For a saved mode other than 1 or 2, all
        // stay 0, so no force is applied and speed never ramps.
        if (PlayerPrefs.GetInt("mode") == 1) {
            switch (PlayerPrefs.GetInt("select_level")) {
                case 4://..........red title car graphics services
                case 6:
                case 9:
                case 20:
                case 23:
                case 24:
                case 14:
                mode_1R = 1;
                    break;
                default://..........normal uper services
                    mode_1N = 1;
                    break;
            }
        }
        else if (PlayerPrefs.GetInt("mode") == 2) {
            switch (PlayerPrefs.GetInt("select_level")) {
                case 2:
                case 3:
                case 7:
                case 10://..........red title car graphics services
                mode_2R = 1;
                    break;
                default://..........normal uper services
                    mode_2N = 1;
                    break;
            }
        }
    }
    void FixedUpdate() {
        if (LevelCameraMoving.loading_wait) {
            if (!bom.GetComponent<LevelEggCollider>().level_failed_tween && !Camera.main.GetComponent<LevelCameraMoving>().level_complete_tween) {//game_failed_tween--game_complete_tween
                if (mode_1N == 1 || mode_2N == 1 || mode_2R == 1 || mode_1R == 1) {
                    // The impulse is scaled by deltaTime; for example, speed 200 with a 0.02
                    // second step gives a leftward impulse of 4 per step.
                    playercar.GetComponent<Rigidbody2D>().AddForce(new Vector2(-speed_bwd * Time.deltaTime, 0), ForceMode2D.Impulse);
                }
            }
            // An empty fuel meter forces the released state even while the button is held, so
            // speed starts to decay.
            if (fuel_meter.fillAmount == 0) {
                flag = false;
            }
            if (!bom.GetComponent<LevelEggCollider>().level_failed_tween && !Camera.main.GetComponent<LevelCameraMoving>().level_complete_tween) {//game_failed_tween--game_complete_tween
                if (flag) {
                    //............fuel meter decrease rate
                    if (fuel_meter.fillAmount > 0) {
                        // The rate accumulates while held, so the drain per step grows over time.
                        // For example, at speed 200 and a 0.02 second step, the rate gains 0.0025
                        // per step and the fill drops by rate divided by 1000.
                        LevelFwd.fuel_empty_rate = LevelFwd.fuel_empty_rate + (speed_bwd / 1600) * Time.deltaTime;
                        fuel_meter.fillAmount = fuel_meter.fillAmount - (LevelFwd.fuel_empty_rate / 1000);
                    }
                    if (mode_1N == 1 || mode_2N == 1) {
                        // In the mode_1N and mode_2N case, speed ramps at 200 per second up to a
                        // cap of 200, which is reached after 1 second from rest.
                        speed_bwd += Time.deltaTime * 200f;
                        speed_bwd = Mathf.Clamp(speed_bwd, 0, 200);
                        transform.localScale = new Vector3(.5f, .5f, .5f);
                    }
                    else if (mode_2R == 1 || mode_1R == 1) {
                        // In the mode_1R and mode_2R case, speed ramps at 100 per second up to a
                        // cap of 800.
                        speed_bwd += Time.deltaTime * 100f;
                        speed_bwd = Mathf.Clamp(speed_bwd, 0, 800);
                        if (getBoostingActive) {
                            if (booster_meter.fillAmount > 0) {
                                print("speed bwd======before===" + speed_bwd);
                                // The boost adds 300 once; for example, 100 becomes 400.
                                // getBoostingActive then stays false until a release step sets it
                                // again.
                                speed_bwd += 300f;
                                speed_bwd = Mathf.Clamp(speed_bwd, 0, 800);
                                print("speed bwd======after==="+speed_bwd);
                                print("jjjjjj");
                                getBoostingActive = false;
                                _decreaseBoostingActive = true;
                            }
                        }
                        transform.localScale = new Vector3(.5f, .5f, .5f);
                    }
                } else if (!flag) {
                    if (!bom.GetComponent<LevelEggCollider>().level_failed_tween && !Camera.main.GetComponent<LevelCameraMoving>().level_complete_tween) {//game_failed_tween--game_complete_tween
                        if (mode_1R == 1 || mode_2R == 1) {
                            // On release the accumulated drain rate resets, so the next hold
                            // starts slowly again, while fuel still trickles down at 0.008 per
                            // second.
                            LevelFwd.fuel_empty_rate = 0;
                            if (fuel_meter.fillAmount > 0) {
                                fuel_meter.fillAmount = fuel_meter.fillAmount - (8f) * Time.deltaTime / 1000;
                            }
                        }
                    }
                    if (mode_1R == 1 || mode_2R == 1 || mode_1N == 1 || mode_2N == 1) {
                        // On the first release step with booster charge, 300 is taken back if
                        // speed is at least 300, and the boost is re-armed for the next hold.
                        if (booster_meter.fillAmount > 0&&_decreaseBoostingActive) {
                            getBoostingActive = true;
                           
							if (speed_bwd >= 300f) {
								print("1111");
								speed_bwd -= 300f;
							}

							_decreaseBoostingActive = false;
							print("22222");
                        }
                        if (speed_bwd > 0) {
                            // While released, speed decays at 200 per second, so 200 falls to zero
                            // in about 1 second.
                            speed_bwd -= Time.deltaTime * 200f;
                        }
                    }
                }
            }
        }
    }
    void OnMouseDown() {
        if (LevelCameraMoving.loading_wait) {
            // A press only arms the push after loading. The sound starts only if it is not already
            // playing, sound is "on", the game is not paused, and the level is still running.
            flag = true;
            if (!audios.isPlaying) {
                if (!Camera.main.GetComponent<LevelCameraMoving>().level_complete_tween && !LevelDestroy.soundPause && !GameObject.FindWithTag("bombing").GetComponent<LevelEggCollider>().level_failed_tween) {//game_failed_tween--game_complete_tween
                    if (PlayerPrefs.GetString("sound") == "on") {
                        audios.Play();
                    }
                }
            }
        }
    }
    void OnMouseUp()//on mouse up vehicle will bwd again..
    {
        flag = false;
		// Release restores the larger scale, while each held FixedUpdate step sets the scale to
		// 0.5.
		transform.localScale = new  Vector3(0.7068325f,0.7068325f,0.7068325f);
    }
}
