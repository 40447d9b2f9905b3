using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Spawns the selected car at this position. It runs in Awake, so every other script's Start finds
/// the car tagged playercar.
/// </summary>
public class CarGenerate : MonoBehaviour {

	public List<GameObject> Car_Type;
	public int car_no;
	public static bool isTouchEnable;

	void Awake () {
		// select_car is 1-based while Car_Type is 0-based; an unset value means car 1.
		car_no = PlayerPrefs.GetInt ("select_car");
		if (car_no == 0) {
			car_no = 1;
		}
		isTouchEnable = true;
		Instantiate (Car_Type [car_no - 1], transform.position, Quaternion.identity);
	}
}
