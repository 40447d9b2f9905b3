using UnityEngine;

public class FuelFill : MonoBehaviour {
	public UISprite fuel_meter;
	float t;
	// Use this for initialization
	void Start () {
		fuel_meter = GameObject.Find ("fuel_fill").GetComponent<UISprite> ();
		t = 0;
	}

	// Update is called once per frame
	void Update () {
		// Accumulates time but is never read.
		t +=Time.deltaTime / 1000;
	}
	void OnTriggerEnter2D(Collider2D coll){
		if (coll.transform.tag == "playercar" || coll.transform.tag == "tyre_stick_L") {
			// Lerp with t equal to 1 returns 1, so any touch fills the fuel meter completely.
			fuel_meter.fillAmount = Mathf.Lerp( 0.0f , 1f , 1f );
		}
	}
}
