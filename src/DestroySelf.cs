/*
 * Plays its AudioSource on spawn when the sound setting is "on" and resets both static audio
 * flags. It destroys itself on a 2D collision with the path, the player car, a tyre stick, the
 * endless path, a child of Rope or any stick-man root. A stick-man hit also sets _stickDeadAudio.
 */
using UnityEngine;

public class DestroySelf : MonoBehaviour {

	public static bool _stickDeadAudio = false;
	public static bool _drumBlastAudio = false;
	// Use this for initialization
	void Start ()
	{
		if(PlayerPrefs.GetString("sound")=="on")
		{
			GetComponent<AudioSource>().Play ();
		}
		_stickDeadAudio = false;
		_drumBlastAudio = false;

	}

	// Update is called once per frame
	void Update () 
	{

	}
	void OnCollisionEnter2D(Collision2D coll)
	{
		if(coll.transform.name == "path1" || coll.transform.tag == "playercar" || coll.transform.tag == "tyre_stick_L" || coll.transform.name =="endless_path" ||   (coll.transform.parent!=null && coll.transform.parent.name=="Rope"))
		{
			Destroy (gameObject);
		}
		if(coll.transform.root!=null)
		{
			if((coll.transform.root).tag =="Normal_StickMan" || (coll.transform.root).tag =="Big_StickMan" ||
				(coll.transform.root).tag =="Tall_StickMan" || (coll.transform.root).tag =="Hulk_StickMan")
			{
				Destroy (gameObject);
				_stickDeadAudio = true;
			}
		}
	}
}
