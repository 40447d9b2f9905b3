/*
 * Drives the player car forward while this on-screen pedal is held, and runs the fuel and booster
 * meters. OnMouseDown and OnMouseUp only set flag; FixedUpdate does the work each physics step. It
 * points the speed needle, pushes the car by speed_fwd, drains the booster and the fuel, and
 * spawns a fuel tank when fuel is low. It also refills the meter from TOTAL_FUEL, and on an empty
 * meter raises level_failed_tween on the LevelEggCollider tagged "bombing". Start sets one of four
 * moding flags from the mode and the level; that flag decides whether the speed and the needle
 * follow this pedal or LevelBwd.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelFwd : MonoBehaviour
{

    public GameObject fwd;
    /// <summary>
    /// Static forward speed, reset to 0 in Start; FixedUpdate applies it as a per-second impulse
    /// along x.
    /// </summary>
    public static float speed_fwd;
    public bool flag;

    float path_size;

    GameObject bom, playercar;

    AudioSource audios;

    RaycastHit hit;
    public float speedFactor;
    public GameObject Speed_niddle;

    public static float speed_meter_value;
    public int moding_1R, moding_1N, moding_2R, moding_2N;
    public GameObject FUEL_TANK;
    public List<GameObject> fuel_tank_list;

    public static float fuel_empty_rate, fuel_fill_rate;
    float a;
    public UISprite fuel_meter;
    public TweenScale _isFuellow;


    public bool getBoostingActive;
    public bool _decreaseBoostingActive;
    UILabel _failReason;
    public UISprite booster_meter;
    public UILabel _fuelAvailable;

    void Start()
    {
        getBoostingActive = true;
        _decreaseBoostingActive = true;
        _fuelAvailable.text = "" + PlayerPrefs.GetInt("TOTAL_FUEL");
        fuel_empty_rate = 0f;
        fuel_fill_rate = 0f;
        flag = false;
        speed_fwd = 0f;
        speedFactor = 0.5f;
        audios = GetComponent<AudioSource>();
        bom = GameObject.FindWithTag("bombing");
        playercar = GameObject.FindWithTag("playercar");
        fuel_meter = GameObject.Find("fuel_fill").GetComponent<UISprite>();
        _isFuellow = GameObject.Find("fuel_fill").transform.parent.GetComponent<TweenScale>();
        _failReason = GameObject.Find("fail_Reason").GetComponent<UILabel>();
        booster_meter = GameObject.Find("Booster_fill").GetComponent<UISprite>();
        Speed_niddle = GameObject.Find("speedNiddleRotation");

        // Mode 1 levels 4, 6, 9, 14, 20, 23 and 24, and mode 2 levels 2, 3, 7 and 10, get an R
        // flag (reverse levels); every other level of those modes gets an N flag. Any other mode
        // sets no flag, which leaves the car unpushed and the speed unchanged.
        if (PlayerPrefs.GetInt("mode") == 1)
        {
            switch (PlayerPrefs.GetInt("select_level"))
            {
                case 4:
                case 6:
                case 9:
                case 20:
                case 23:
                case 24:
                case 14:
                    moding_1R = 1;
                    break;
                default:
                    moding_1N = 1;
                    break;
            }
        }
        else if (PlayerPrefs.GetInt("mode") == 2)
        {
            switch (PlayerPrefs.GetInt("select_level"))
            {
                case 2:
                case 3:
                case 7:
                case 10:
                    moding_2R = 1;
                    break;
                default:
                    moding_2N = 1;
                    break;
            }
        }

    }

    void FixedUpdate()
    {
        if (LevelCameraMoving.loading_wait == true)
        {
            // On R levels the needle shows LevelBwd.speed_bwd instead of this pedal's speed.
            if (moding_1N == 1 || moding_2N == 1)
            {
                speed_meter_value = speed_fwd;
            }
            else if (moding_2R == 1 || moding_1R == 1)
            {
                speed_meter_value = LevelBwd.speed_bwd;
            }

            if (booster_meter.fillAmount > 0)
            {
                // The booster drains by 0.2 of its length per second whether or not the pedal is
                // held, so a full meter empties in 5 seconds.
                booster_meter.fillAmount = booster_meter.fillAmount - (20f/100) * Time.deltaTime;
            }

            // Maps speed 0 to 126 degrees, 400 to 0 degrees and 800 to -126 degrees; the clamp
            // pins the needle at those ends for speeds outside 0 to 800.
            float NiddleFloat = 126 - (2 * (speed_meter_value / 800) * 126);
            NiddleFloat = Mathf.Clamp(NiddleFloat, -126, 126);
            Speed_niddle.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, NiddleFloat));

            if (bom.GetComponent<LevelEggCollider>().level_failed_tween == false && Camera.main.GetComponent<LevelCameraMoving>().level_complete_tween == false)
            {
                if (moding_1N == 1 || moding_2N == 1 || moding_2R == 1 || moding_1R == 1)
                {
                    // The impulse per step is speed_fwd times the step length, for example 800 ×
                    // 0.02 = 16 along x; with speed_fwd at 0 on R levels, this adds nothing.
                    playercar.GetComponent<Rigidbody2D>().AddForce(new Vector2((speed_fwd  * Time.deltaTime), 0f), ForceMode2D.Impulse);
                  
                }
            }

            // Only an exactly empty meter fails the level, and this check runs before the refill
            // further down in the same step.
            if (fuel_meter.fillAmount == 0f)
            {
                _isFuellow.enabled = false;
                _failReason.text = "Out of Fuel go to shop";
                _failReason.enabled = true;
                flag = false;
                bom.GetComponent<LevelEggCollider>().level_failed_tween = true;
            }

            // The low-fuel pulse runs below 35 percent.
            if (fuel_meter.fillAmount < 0.35f)
            {
                _isFuellow.enabled = true;
            }
            else
            {
                _isFuellow.enabled = false;

            }

            // A tank is offered only while fuel is under 20 percent and fuel_tank_list is empty,
            // and each spawned tank goes into that list. Random.Range(0, 2) returns 0 or 1, so
            // each step has an even chance to spawn one. The int Range(5, 8) puts the tank 5 to 7
            // units ahead of the car and 10 units above it.
            if (fuel_meter.fillAmount < 0.2f && fuel_tank_list.Count == 0)
            {

                if (moding_1N == 1 || moding_2N == 1)
                {
                    int spawn_roll = Random.Range(0, 2);

                    if (spawn_roll > 0)
                    {
                        print("fuel_amount===" + spawn_roll);
                        GameObject fuel = Instantiate(FUEL_TANK, new Vector3(playercar.transform.localPosition.x + Random.Range(5, 8), playercar.transform.position.y + 10f, playercar.transform.localPosition.z), Quaternion.identity);
                        fuel_tank_list.Add(fuel);
                    }
                }
                else if (moding_2R == 1 || moding_1R == 1)
                {
                    int spawn_roll = Random.Range(0, 2);
                    if (spawn_roll > 0)
                    {
                        GameObject fuel = Instantiate(FUEL_TANK, new Vector3(playercar.transform.localPosition.x - Random.Range(5, 8), playercar.transform.localPosition.y + 10f, playercar.transform.localPosition.z), Quaternion.identity);
                        fuel_tank_list.Add(fuel);
                    }
                }

            }

            // Below 10 percent, one unit of TOTAL_FUEL is spent if any is left.
            if (fuel_meter.fillAmount < 0.1f)
            {
                FuelUse();
            }

            if (bom.GetComponent<LevelEggCollider>().level_failed_tween == false && Camera.main.GetComponent<LevelCameraMoving>().level_complete_tween == false)
            {
                if (flag == true)
                {
                    if (fuel_meter.fillAmount > 0f)
                    {
                        // The burn rate builds up the longer the pedal is held. At speed 800 with
                        // a 0.02 s step it grows by 0.01 per step, so after one second it is 0.5
                        // and the meter loses 0.0005 per step. Releasing the pedal on an N level
                        // resets it.
                        fuel_empty_rate += (speed_fwd / 1600) * Time.deltaTime;
                        fuel_meter.fillAmount = fuel_meter.fillAmount - fuel_empty_rate / 1000;
                    }

                    if (moding_1N == 1 || moding_2N == 1)
                    {
                        // While the pedal is held, speed rises by 100 per second up to 800.
                        speed_fwd = speed_fwd + (Time.deltaTime * 100);
                        speed_fwd = Mathf.Clamp(speed_fwd, 0, 800);

                        // The boost adds 300 once per press while the booster meter has charge;
                        // getBoostingActive stays false until the release branch below re-arms it.
                        if (getBoostingActive == true && booster_meter.fillAmount > 0f)
                        {
                            print("speed fwd======before==="+speed_fwd);
                            speed_fwd = speed_fwd + 300;
                            speed_fwd = Mathf.Clamp(speed_fwd, 0, 800);

                            print("speed fwd======after==="+speed_fwd);
                            print("jjjjjj");

                            getBoostingActive = false;
                            _decreaseBoostingActive = true;
                        }

                        // The pedal shrinks to 0.5 while held; OnMouseUp restores its size.
                        transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                    }
                    else if (moding_2R == 1 || moding_1R == 1)
                    {
                        speed_fwd = speed_fwd - (Time.deltaTime * 200);
                        // speed_fwd stays 0 on reverse levels.
                        speed_fwd = Mathf.Clamp(speed_fwd, 0, 200);
                        transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                    }




                }
                else if (flag == false)
                {
                    if (bom.GetComponent<LevelEggCollider>().level_failed_tween == false && Camera.main.GetComponent<LevelCameraMoving>().level_complete_tween == false)
                    {
                        if (moding_1N == 1 || moding_2N == 1)
                        {
                            fuel_empty_rate = 0;
                            if (fuel_meter.fillAmount > 0f)
                            {
                                // With the pedal released on an N level, the meter still idles
                                // down by 0.008 per second, so a full tank lasts 125 seconds
                                // without pressing.
                                fuel_meter.fillAmount = fuel_meter.fillAmount - (8f / 1000) * Time.deltaTime;
                            }


                        }
                    }

                    if (moding_1R == 1 || moding_2R == 1 || moding_1N == 1 || moding_2N == 1)
                    {

                        // On release after a boost, if the booster still has charge, the 300 is
                        // taken back (when speed is at least 300) and the boost is armed for the
                        // next press; with an empty booster, neither happens.
                        if (booster_meter.fillAmount > 0f && _decreaseBoostingActive == true)
                        {
                            getBoostingActive = true;
                           
                            _decreaseBoostingActive = false;

                            if (speed_fwd >= 300f)
                            {
                                speed_fwd = speed_fwd - 300f;
                            }
                        }

                        if (speed_fwd > 0)
                        {




                            // Coasting loses 200 per second. The last step can take speed slightly
                            // below 0, where it stays until the pedal is pressed again and the
                            // clamp lifts it back to at least 0.
                            speed_fwd = speed_fwd - (Time.deltaTime * 200);
                        }

                    }

                }
            }
        }
    }

    void OnMouseDown()
    {
        // Presses before loading finishes are ignored. The engine sound starts only if it is not
        // already playing, the level is neither complete nor failed, sound is not paused and the
        // "sound" setting is "on".
        if (LevelCameraMoving.loading_wait == true)
        {
            flag = true;
           
            if (audios.isPlaying == false && Camera.main.GetComponent<LevelCameraMoving>().level_complete_tween == false && GameObject.FindWithTag("bombing").GetComponent<LevelEggCollider>().level_failed_tween == false && LevelDestroy.soundPause == false && PlayerPrefs.GetString("sound") == "on")
            {
                audios.Play();
            }
        }
    }

    void OnMouseUp()
    {
        flag = false;
        transform.localScale = new Vector3(0.7068325f, 0.7068325f, 0.7068325f);
    }

    public void FuelUse()
    {
        if (PlayerPrefs.GetInt("TOTAL_FUEL") >= 1)
        {
            PlayerPrefs.SetInt("TOTAL_FUEL", PlayerPrefs.GetInt("TOTAL_FUEL") - 1);
            // Adds one full meter length, which lifts the meter above the 10 percent mark, so one
            // unit is spent per refill.
            fuel_meter.fillAmount = fuel_meter.fillAmount + (1f);
            _fuelAvailable.text = "" + PlayerPrefs.GetInt("TOTAL_FUEL");
        }
    }

}
