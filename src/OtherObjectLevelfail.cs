/*
 * When the car body or an object tagged tyre_stick_L collides with this object, it shows "Car
 * Crash" in the fail_Reason label and sets level_failed_tween on the LevelEggCollider of the
 * object tagged bombing. _isFail limits this to the first hit.
 */
using UnityEngine;

public class OtherObjectLevelfail : MonoBehaviour
{
	GameObject bomb;

	bool _isFail;
	UILabel _failReason;
	// Use this for initialization
	void Start ()
	{
		bomb = GameObject.FindWithTag ("bombing");
		_failReason = GameObject.Find ("fail_Reason").GetComponent<UILabel> ();
		_isFail = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnCollisionEnter2D(Collision2D coll)
	{
		
		if (coll.transform.tag == "playercar"||coll.transform.tag == "tyre_stick_L") {

			
				if(_isFail==true)
				{
		                    _failReason.fontSize = 140;
		                    _failReason.text = "Car Crash";
		                    _failReason.enabled = true;
		                    _isFail = false;
				bomb.GetComponent<LevelEggCollider> ().level_failed_tween = true;
		               
		                }
		
		}
	}
}
