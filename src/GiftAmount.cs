/*
 * A coin gift pickup that is removed at Start once complete_level is 3 or more.
 */
using UnityEngine;

public class GiftAmount : MonoBehaviour {
	public GameObject GetPointPopup;
	// Use this for initialization
	void Start () {
	
		GetPointPopup=Resources.Load("GetPoints")  as GameObject;
		if (PlayerPrefs.GetInt ("complete_level") >= 3) {
			Destroy (this.gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// When hit by a bullet or by the car, it adds 100 to total_coin and shows a text popup for
	/// 10.5 seconds. It then destroys itself, so each pickup pays out only once.
	/// </summary>
	void OnCollisionEnter2D(Collision2D coll){
		if (coll.transform.tag == "Bullet_tag" || coll.transform.tag == "playercar" || coll.transform.tag=="tyre_stick_L") {
			GameObject scoring = Instantiate (GetPointPopup, this.transform.localPosition, Quaternion.identity);
			scoring.GetComponent<TweenPosition> ().from = this.transform.position;
			scoring.GetComponent<TweenPosition> ().to = new Vector3 (transform.localPosition.x-35, transform.localPosition.y + 10, (transform.localPosition.z));
			TextMesh pointing = scoring.GetComponent<TextMesh> ();
			pointing.text = "You win 100 coins";
			PlayerPrefs.SetInt ("total_coin", PlayerPrefs.GetInt ("total_coin") + 100);
			Destroy (scoring, 10.5f);
			Destroy (this.gameObject);

		}
	}
}
