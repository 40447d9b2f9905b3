using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The car's health bar: each stickman hit lowers it by its amount in hundredths of a full bar.
/// </summary>
public class CarReduceHealthBar : MonoBehaviour {

	Image carhealthbar;

	// Use this for initialization
	void Start () {
		carhealthbar = GetComponent<Image> ();
	}

	public void CarReduce (float amount) {
		carhealthbar.fillAmount = carhealthbar.fillAmount - amount / 100;
	}
}
