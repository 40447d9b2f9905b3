/*
 * Watches the egg for failure and plays the failure effects on the player car. In level scenes,
 * Update checks a timer on the timed levels, and OnCollisionEnter2D reacts when the egg touches
 * the ground path or a rope. Both knock the car with an impulse, release its wheel joints and
 * raise level_failed_tween, which LevelFwd reads. In the endless scene "EggCar1" the failure comes
 * from CarCrash.EndlessFailbool, and EndlessFail saves a snapshot and the scores to PlayerPrefs
 * and opens the fail board. fail_effects_latch lets the one-time effects run only on the first
 * failure.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelEggCollider : MonoBehaviour
{

    /// <summary>
    /// Starts at 1 and becomes 2 the first time failure effects run, so the code guarded by it runs
    /// once even though the fail condition stays true on later frames.
    /// </summary>
    int fail_effects_latch = 1;

    string split_hits;
    string temp;
    int respawn_shown;

    /// <summary>
    /// Set by EndlessFail; while it is false, Update copies END_SCORE into the score label each
    /// frame, so the shown score freezes at the moment of failure.
    /// </summary>
    public static bool isEndlessFail;

    /// <summary>
    /// Set here and by LevelFwd when the fuel meter empties; LevelFwd reads it to stop pushing the
    /// car and burning fuel.
    /// </summary>
    public bool level_failed_tween;

    float destination_pos;
    float player_pos;

   
    /// <summary>
    /// Timer value read each frame from LevelDestroy.ab; on a timed level, zero or below fails the
    /// level as "Time Up".
    /// </summary>
    float duration;

    GameObject endless_Path, carclone;
    GameObject niddle;
    /// <summary>
    /// Local position captured in Start; on the first ground or rope hit its y is set to -1000 and
    /// written back, dropping this object far below the play area.
    /// </summary>
    Vector3 vecc;
    public bool end_fail;
    AudioSource audios;
    int final_distance;
    GameObject destination, playercar;
    float destination_coll;
    /// <summary>
    /// Every WheelJoint2D on the player car, gathered once in Start; disabling them all lets the
    /// wheels come loose on failure.
    /// </summary>
    WheelJoint2D[] wheelJ, trolyJ;
    WheelJoint2D w1, w2;
    float at;
    int kk;
    /// <summary>
    /// Cleared in Start and set by EndlessFail.
    /// </summary>
    public static bool distanceStop;
    public UILabel best_endless_score, best_score_value_end_fail, your_score_value_failboard, _yourScore;
    private UILabel _failReason;
    void Start()
    {
        _failReason = GameObject.Find("fail_Reason").GetComponent<UILabel>();
        distanceStop = false;
        isEndlessFail = false;
        kk = 0;
        end_fail = false;
        vecc = transform.localPosition;
        niddle = GameObject.FindWithTag("niddle_rotation");
        audios = GetComponent<AudioSource>();
        if (SceneManager.GetActiveScene().name != "EggCar1")
        {
            destination = GameObject.Find("destination");
            // Width of the destination's collider, subtracted from its x in Update to get
            // destination_pos.
            destination_coll = destination.GetComponent<BoxCollider2D>().bounds.size.x;
        }

        playercar = GameObject.FindWithTag("playercar");

        // The car's parent object, so playercar must have a parent when Start runs.
        carclone = playercar.transform.parent.gameObject;
        wheelJ = playercar.GetComponents<WheelJoint2D>();
        if (SceneManager.GetActiveScene().name == "EggCar1")
        {
            // Only the endless scene wires these labels; the best score shows END_TOP, which reads
            // as 0 when the key was never saved.
            best_endless_score = GameObject.Find("best_score_value").GetComponent<UILabel>();
            best_score_value_end_fail = GameObject.Find("best_score_value_failboard").GetComponent<UILabel>();
            your_score_value_failboard = GameObject.Find("your_score_value_failboard").GetComponent<UILabel>();
            best_endless_score.text = "" + PlayerPrefs.GetInt("END_TOP");
            _yourScore =  GameObject.Find("your_score_value").GetComponent<UILabel>();
        }
    }
    void Update()
    {
        if (SceneManager.GetActiveScene().name == "EggCar1")
        {

            // The crash flag is cleared right after EndlessFail runs, so the fail sequence happens
            // once per raised flag rather than every frame.
            if (CarCrash.EndlessFailbool)
            {
                EndlessFail();
                end_fail = true;
                CarCrash.EndlessFailbool = false;
            }

            if(isEndlessFail == false)
            {
                _yourScore.text = ""+PlayerPrefs.GetInt("END_SCORE");
            }
            
        }
        // Static flags from LevelCameraMoving and LevelDestroy; the timer check starts only once
        // loading is done and the countdown is running.
        if (LevelCameraMoving.loading_wait == true && LevelDestroy._countDownStart == true)
        {
            if (SceneManager.GetActiveScene().name != "EggCar1")
            {
                // The destination x is truncated to an int before the collider width is
                // subtracted; for example, x 120.7 with width 4 gives 116.
                destination_pos = (int)destination.transform.localPosition.x - destination_coll;
                player_pos = (int)playercar.transform.localPosition.x;
                duration = GameObject.Find("UI Root").GetComponent<LevelDestroy>().ab;
                // Only the listed levels are timed: mode 1 levels 3, 5, 8, 10, 12, 15, 18, 19 and
                // 22, and, below, mode 2 levels 1, 5, 9 and 11. Other levels never fail on time
                // here.
                if (PlayerPrefs.GetInt("mode") == 1)
                {
                    switch (PlayerPrefs.GetInt("select_level"))
                    {
                        case 3:
                        case 5:
                        case 8:
                        case 10:
                        case 12:
                        case 15:
                        case 18:
                        case 19:
                        case 22:
                            // A level that is already complete cannot fail when the timer runs
                            // out.
                            if (LevelCameraMoving.is_level_complete == false && duration <= 0)
                            {
                                print("cccc=" + fail_effects_latch);
                                if (fail_effects_latch == 1)
                                {
                                    _failReason.fontSize = 140;
                                    _failReason.text = "Time Up";
                                    _failReason.enabled = true;
                                    print("destination_pos=" + destination_pos);
                                    GetComponent<SpriteRenderer>().enabled = false;

                                    // With the object unrotated, transform.forward has no x or y
                                    // part, so the impulse is 2 straight up; on mass 0.1 that
                                    // changes the car's speed by 20 units per second, against
                                    // about 0.2 with the 10.1 mass that EndlessFail uses.
                                    playercar.GetComponent<Rigidbody2D>().mass = 0.1f;
                                    playercar.GetComponent<Rigidbody2D>().AddForce((transform.forward + transform.up) * 2f, ForceMode2D.Impulse);

                                    foreach (WheelJoint2D j in wheelJ)
                                    {
                                        j.enabled = false;
                                    }


                                    if (PlayerPrefs.GetString("sound") == "on")
                                    {
                                        audios.Play();
                                    }

                                    fail_effects_latch = 2;
                                }
                                // Set on every frame the condition holds, not only the first.
                                level_failed_tween = true;
                            }
                            break;

                    }
                }
                else if (PlayerPrefs.GetInt("mode") == 2)
                {
                    switch (PlayerPrefs.GetInt("select_level"))
                    {
                        case 9:
                        case 11:
                        case 1:
                        case 5:
                            // Same timed failure as the mode 1 branch above.
                            if (LevelCameraMoving.is_level_complete == false && duration <= 0)
                            {
                                print("cccc=" + fail_effects_latch);
                                if (fail_effects_latch == 1)
                                {
                                    _failReason.fontSize = 140;
                                    _failReason.text = "Time Up";
                                    _failReason.enabled = true;
                                    GetComponent<SpriteRenderer>().enabled = false;

                                    playercar.GetComponent<Rigidbody2D>().mass = 0.1f;
                                    playercar.GetComponent<Rigidbody2D>().AddForce((transform.forward + transform.up) * 2f, ForceMode2D.Impulse);

                                    foreach (WheelJoint2D j in wheelJ)
                                    {
                                        j.enabled = false;
                                    }

                                    if (PlayerPrefs.GetString("sound") == "on")
                                    {
                                        audios.Play();
                                    }

                                    fail_effects_latch = 2;
                                }
                                level_failed_tween = true;
                            }
                            break;
                    }
                }
            }
           
        }
    }


    void OnCollisionEnter2D(Collision2D coll)
    {

        if (SceneManager.GetActiveScene().name != "EggCar1" && coll.gameObject.name != "coin(Clone)")
        {
            // Only hits on the object named "path1", or on a child of an object named "Rope",
            // count; coin clones are filtered out first.
            if (coll.gameObject.name == "path1" || coll.gameObject.transform.parent.gameObject.name == "Rope")
            {

                if (PlayerPrefs.GetString("sound") == "on")
                {
                    // The crash sound plays on every such hit, even after the level has already
                    // failed.
                    audios.Play();
                }

                // Once the level-complete tween has started, touching the path no longer fails the
                // level.
                if (GameObject.Find("Main Camera").GetComponent<LevelCameraMoving>().level_complete_tween != true)
                {
                    playercar.GetComponent<Rigidbody2D>().mass = 0.1f;
                    playercar.GetComponent<Rigidbody2D>().AddForce((transform.forward + transform.up) * 2f, ForceMode2D.Impulse);

                    foreach (WheelJoint2D j in wheelJ)
                    {
                        j.enabled = false;
                    }

                    // The first hit moves this object out of sight and disables the car's first
                    // wheel joint; later hits only repeat the knock and the wheel release.
                    if (fail_effects_latch == 1)
                    {
                        vecc.y = -1000f;
                        transform.localPosition = vecc;

                        fail_effects_latch = 2;
                        playercar.GetComponent<WheelJoint2D>().enabled = false;
                    }
                    level_failed_tween = true;
                }
            }
        }

       
        
    }

    /// <summary>
    /// Runs the endless-mode failure. It stops distance counting through distanceStop and freezes
    /// the shown score. It knocks the car while its mass is raised, so the push barely moves it. It
    /// then saves a snapshot, updates the best score and shows the fail board.
    /// </summary>
    public void EndlessFail()
    {
        print("function call");
        PlayerPrefs.SetInt("RESUME", 0);
        distanceStop = true;
        end_fail = true;
        isEndlessFail = true;
        print("waight");
        playercar.GetComponent<Rigidbody2D>().mass = 10.1f;
        playercar.GetComponent<Rigidbody2D>().AddForce((transform.forward + transform.up) * 2f, ForceMode2D.Impulse);
        foreach (WheelJoint2D j in wheelJ)
        {
            j.enabled = false;
        }
       
      
        // The camera position, the car position, both path positions and the current score go to
        // PlayerPrefs, so they outlast this scene object; the car's x is local, but its y is in
        // world space.
        PlayerPrefs.SetFloat("Camera_position", Camera.main.transform.localPosition.x);

        PlayerPrefs.SetFloat("player_position", GameObject.FindWithTag("playercar").transform.localPosition.x);
        PlayerPrefs.SetFloat("player_position_Y", GameObject.FindWithTag("playercar").transform.position.y);
        PlayerPrefs.SetFloat("path1_x", GameObject.Find("path1").transform.localPosition.x);
        PlayerPrefs.SetFloat("path2_x", GameObject.Find("path2").transform.localPosition.x);

        PlayerPrefs.SetInt("Respawn_SCORE", PlayerPrefs.GetInt("END_SCORE"));
        if (PlayerPrefs.GetString("sound") == "on")
        {
            audios.Play();
        }

        // Hiding the egg, disabling its collider and making its body kinematic keeps it from
        // colliding or falling after the failure.
        GetComponent<SpriteRenderer>().enabled = false;
        GetComponent<Collider2D>().isTrigger = true;
        GetComponent<Collider2D>().enabled = false;
        GetComponent<Rigidbody2D>().isKinematic = true;

        // Only a strictly higher score replaces END_TOP and is passed to
        // _GoogleService.SubmitScore; a tie submits nothing.
        if (PlayerPrefs.GetInt("END_TOP") < PlayerPrefs.GetInt("END_SCORE"))
        {
            PlayerPrefs.SetInt("END_TOP", PlayerPrefs.GetInt("END_SCORE"));
            _GoogleService.SubmitScore(PlayerPrefs.GetInt("END_TOP"), "LEADERBOARD_ID_PLACEHOLDER");
            print("End hits of leader board==="+PlayerPrefs.GetInt("END_SCORE"));
        }

        best_endless_score.text = "" + PlayerPrefs.GetInt("END_TOP");

        best_score_value_end_fail.text = "" + PlayerPrefs.GetInt("END_TOP");
        your_score_value_failboard.text = "" + PlayerPrefs.GetInt("END_SCORE");

        GameObject.FindWithTag("end_coin").GetComponent<UILabel>().text = "" + PlayerPrefs.GetInt("total_coin");

        // respawn_shown starts at 0 and is never reset, so the respawn panel slides in only on the
        // first failure in this object's life.
        if (respawn_shown == 0)
        {
            respawn_shown = 1;
            GameObject.FindWithTag("respawn").GetComponent<TweenPosition>().PlayForward();
        }
        // The dark overlay fades in on every failure, unlike the respawn panel.
        GameObject.FindWithTag("blacky").GetComponent<TweenAlpha>().PlayForward();

        // A stored 1 becomes -1; any other value is left as it is.
        if (PlayerPrefs.GetInt("end_second_fail") == 1)
        {
            PlayerPrefs.SetInt("end_second_fail", -1);
        }
    }
}
