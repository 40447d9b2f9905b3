using UnityEngine;
using UnityEngine.UI;
public class GetCarHealth : MonoBehaviour {
	Image carhealthbar;
	// Use this for initialization
	void Start () {
		carhealthbar = GameObject.FindWithTag ("carhealthbar").GetComponent<Image>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter2D(Collision2D coll){
		if (coll.transform.tag == "playercar" || coll.transform.tag=="tyre_stick_L") {
			carhealthbar.fillAmount = 1;
			Destroy (transform.gameObject);
		}
	}
}
