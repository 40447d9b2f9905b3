/*
 * Each frame, polls static flags set by DestroySelf, CollectCoin, BoxBlast and EndlessBoxBlast and
 * plays the matching sound.
 */
using UnityEngine;

public class PlayDeadAudio : MonoBehaviour
{
	public AudioSource _stickmanDeadAudios;
	public AudioSource _boxBlastAudio;
	public AudioSource _drumBlastAudio;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Both flags of a pair are cleared even when nothing plays, so an event arriving while the
		// sound is already playing or switched off is dropped rather than queued.
		if (DestroySelf._stickDeadAudio == true || CollectCoin._deadAudioCar == true) {
			DestroySelf._stickDeadAudio = false;
			CollectCoin._deadAudioCar = false;
			if(!_stickmanDeadAudios.isPlaying && PlayerPrefs.GetString("sound")=="on"){
				_stickmanDeadAudios.Play ();
			}
		}

		if (BoxBlast._drumBlastAudio == true || EndlessBoxBlast._drumBlastAudio1 == true) {
			BoxBlast._drumBlastAudio = false;
			EndlessBoxBlast._drumBlastAudio1 = false;
			if(!_drumBlastAudio.isPlaying && PlayerPrefs.GetString("sound")=="on"){
				_drumBlastAudio.Play ();
			}
		}

		// Either box flag plays the box sound; both are cleared together.
		if (BoxBlast._boxBlastAudio == true || EndlessBoxBlast._boxBlastAudio1 == true) {
			BoxBlast._boxBlastAudio = false;
			EndlessBoxBlast._boxBlastAudio1 = false;
			if(!_boxBlastAudio.isPlaying && PlayerPrefs.GetString("sound")=="on"){
				_boxBlastAudio.Play ();
			}
		}
	}
}
