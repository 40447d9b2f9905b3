/*
 * Keeps this camera following the tagged player car along x, but only until it nears the level's
 * destination marker, and decides level success or failure once the end condition is met. Start
 * caches scene objects, resets the shared static flags and starts the music; Update then syncs the
 * audio mute state, shows a pending reward popup and advances a timer that sets loading_wait,
 * which LevelCoinGenerator waits on. The "mode" and "select_level" preferences choose which end
 * condition and follow direction apply. Success requires DetactCollisionStickman.hittedSpeedScore
 * to reach LevelDestroy.hittingTargetScore.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelCameraMoving : MonoBehaviour {

	/// <summary>
	/// Reset on Start; in the default level cases, setting it true is what ends the level.
	/// </summary>
	public static bool is_level_complete = false;
	GameObject player;
	GameObject bom;
	Vector3 vec;
	/// <summary>
	/// Destination local x minus its collider width; for example, x 200 and width 4 give 196.
	/// </summary>
	float destination_pos;
	float huddle_pos;
	float des;
	float des_X;
	float hud;
	float hud_X;
	public bool level_complete_tween = false;



	int c=0;
	bool moving_camera = false;
	/// <summary>
	/// Becomes true once delay passes 3 seconds, and coin spawning waits on it.
	/// </summary>
	public static bool loading_wait = false;

	public static float delay = 0f;

	AudioSource audios;
	public static int count_coin=0;

	GameObject reward_pop;
	TweenPosition reward_tween;
	UILabel reward_msg_value;

	public  static bool isMuteAudio;

	// Use this for initialization
	void Start () {

		isMuteAudio = false;

		GameObject.Find("no_ads").SetActive(false);

		reward_tween = GameObject.Find("reward_msg").GetComponent<TweenPosition>();

		reward_msg_value = GameObject.Find("reward_msg").GetComponent<UILabel>();

		is_level_complete = false;

		count_coin=0;

		delay = 0f;

		loading_wait = false;

		audios = GetComponent<AudioSource>();
		audios.volume = 0.6f;
		// Music starts only when the stored "sound" setting is exactly "on".
		if (PlayerPrefs.GetString( "sound")=="on"){
			audios.Play ();
	}

		des = GameObject.Find("destination").GetComponent<BoxCollider2D>().bounds.size.x;
		des_X = GameObject.Find("destination").transform.localPosition.x;

		hud_X = GameObject.Find("huddels").transform.localPosition.x;
		hud  = GameObject.Find("huddels").GetComponent<BoxCollider2D>().bounds.size.x;



		vec = transform.localPosition;

		destination_pos = des_X-des;

		huddle_pos = hud_X+hud;

		player = GameObject.FindWithTag("playercar");

		print(hud_X);
	}//start__





	// Update is called once per frame
	void Update () {




		// Mirrors the static isMuteAudio flag onto the AudioSource.
		if (isMuteAudio == true){
		
			if(audios.mute == false){
			
				audios.mute = true;
			}
		
		}else if(isMuteAudio == false){
		
			if(audios.mute == true){
			
				audios.mute = false;
			}
		}





		// These run after the isMuteAudio sync, so while sound is "on" the pause state decides the
		// mute for this frame.
		if (PlayerPrefs.GetString ("sound") == "on" && LevelDestroy.soundPause == true) {
			audios.mute = true;
		}
		if (PlayerPrefs.GetString ("sound") == "on" && LevelDestroy.soundPause == false) {
			audios.mute=false;
		}



		// Clearing the flag after starting the tween shows each reward once instead of every
		// frame.
		if(UnityAds20.reward_popup == true){
			reward_msg_value .text = "you won " + UnityAds20.reward_value + " coins";
			reward_tween.PlayForward();
			UnityAds20.reward_popup= false;

		}



		delay = delay + Time.deltaTime;
		if (delay > 3f) {
			loading_wait = true;		
		}

		if(PlayerPrefs.GetInt("mode")==1)
		{
			// These levels run toward lower x, so the camera tracks the player only while it is
			// more than 5 units past the destination.
			switch (PlayerPrefs.GetInt ("select_level")) {

			case 4: 
			case 6: 
			case 9:	
			case 20:
			case 23:	
			case 24:
			case 14:

				// Example: with destination_pos 10 and camera x 20, 10 < 15 holds, so the camera
				// heads to the player's x + 1, moving at most 3 units per frame; y and z keep
				// their Start values.
				if(destination_pos<transform.localPosition.x - 5f){
					
					
					vec.x = GameObject.FindWithTag("playercar").transform.localPosition.x;
					
					vec.x = vec.x+1;					
					transform.localPosition = Vector3.MoveTowards(transform.localPosition,vec,3F);	
				}
				
				
				
				// In these levels the end is signalled by CollectCoin._getDestination instead of
				// is_level_complete.
				if (CollectCoin._getDestination) {
					
					moving_camera=true;
					
					
					// The outcome is decided only while no failure is set, so once failed it stays
					// failed; a score of 50 against a target of 40 gives success, 30 gives
					// failure.
					if(GameObject.FindWithTag ("bombing").GetComponent<LevelEggCollider>().level_failed_tween == false){
						
						
						if (DetactCollisionStickman.hittedSpeedScore >= LevelDestroy.hittingTargetScore) {
							
							level_complete_tween = true;
						}
						else{
							GameObject.FindWithTag ("bombing").GetComponent<LevelEggCollider>().level_failed_tween = true;
						}
						
					}
				}
			
				break;
				
			default:
				// Camera locked -> x pos follows the player x position
				if(destination_pos>player.transform.localPosition.x + 5f){
					
					vec.x = player.transform.localPosition.x;
					
					vec.x = vec.x-1;
					
					transform.localPosition = Vector3.MoveTowards(transform.localPosition,vec,3F);
				}
				
				
				
				if (is_level_complete) {
					
					moving_camera=true;
					
					
					if(GameObject.FindWithTag ("bombing").GetComponent<LevelEggCollider>().level_failed_tween == false){
						
						
						if (DetactCollisionStickman.hittedSpeedScore >= LevelDestroy.hittingTargetScore) {
							
							level_complete_tween = true;
						}
						else{
							GameObject.FindWithTag ("bombing").GetComponent<LevelEggCollider>().level_failed_tween = true;
						}
						
					}
				}
				
				break;
			}//switch

		}//Mode
		
		// Mode 2
		
		
		if(PlayerPrefs.GetInt("mode")==2)
		{
		
			switch (PlayerPrefs.GetInt ("select_level")) {
			case 2: 
			case 3: 
			case 7:	
			case 10:	
				
				if(destination_pos<transform.localPosition.x - 5f){
					
					
					vec.x = GameObject.FindWithTag("playercar").transform.localPosition.x;
					
					vec.x = vec.x+1;
					
					transform.localPosition = Vector3.MoveTowards(transform.localPosition,vec,3F);	
				}
				
				
				// In these mode 2 levels the end comes from the player crossing destination_pos,
				// not from a flag.
				if(GameObject.FindWithTag("playercar").transform.localPosition.x <= destination_pos){
					
					moving_camera=true;
					if(GameObject.FindWithTag ("bombing").GetComponent<LevelEggCollider>().level_failed_tween == false){
						
						
						if (DetactCollisionStickman.hittedSpeedScore >= LevelDestroy.hittingTargetScore) {
							
							level_complete_tween = true;
						}
						else{
							GameObject.FindWithTag ("bombing").GetComponent<LevelEggCollider>().level_failed_tween = true;
						}
						
					}
					
					
				}
				
				
				
				break;
				
			default:
				// Camera locked -> x pos follows the player x position
				if(destination_pos>player.transform.localPosition.x + 5f){
					
					vec.x = GameObject.FindWithTag("playercar").transform.localPosition.x;
					
					vec.x = vec.x+1;
					
					transform.localPosition = Vector3.MoveTowards(transform.localPosition,vec,3F);
				}
				
				
				
				if (is_level_complete) {
					
					moving_camera=true;
					
					
					if(GameObject.FindWithTag ("bombing").GetComponent<LevelEggCollider>().level_failed_tween == false){
						
						
						if (DetactCollisionStickman.hittedSpeedScore >= LevelDestroy.hittingTargetScore) {
							
							level_complete_tween = true;
						}
						else{
							GameObject.FindWithTag ("bombing").GetComponent<LevelEggCollider>().level_failed_tween = true;
						}
						
					}
				}
				
				break;
			}//switch
		
		}//Mode 2
	}//update
}
