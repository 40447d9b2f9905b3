using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Throttle of the endless run: holding it speeds the car up and burns fuel, as LevelFwd does on the
/// levels; an empty gauge ends the run.
/// </summary>
public class RunPlayer : MonoBehaviour {

	public static float speed_fwd;
	public List<GameObject> fuel_tank_list;
	public GameObject FUEL_TANK;
	bool flag;
	UISprite fuel_meter;
	GameObject playercar;

	// Use this for initialization
	void Start () {
		speed_fwd = 0f;
		flag = false;
		LevelFwd.fuel_empty_rate = 0f;
		// A new run starts from Respawn_SCORE, which ModeSelection.EndLess zeroes.
		PlayerPrefs.SetInt ("END_SCORE", PlayerPrefs.GetInt ("Respawn_SCORE"));
		fuel_meter = GameObject.Find ("fuel_fill").GetComponent<UISprite> ();
		playercar = GameObject.FindWithTag ("playercar");
	}

	void FixedUpdate () {
		if (MovingCamera.loading_wait_end && !LevelEggCollider.isEndlessFail) {
			if (flag) {
				speed_fwd = Mathf.Clamp (speed_fwd + Time.deltaTime * 100, 0, 800);
				if (fuel_meter.fillAmount > 0f) {
					LevelFwd.fuel_empty_rate += (speed_fwd / 1600) * Time.deltaTime;
					fuel_meter.fillAmount = fuel_meter.fillAmount - LevelFwd.fuel_empty_rate / 1000;
				}
			} else if (speed_fwd > 0) {
				speed_fwd = speed_fwd - (Time.deltaTime * 200);
			}
			playercar.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (speed_fwd * Time.deltaTime, 0f), ForceMode2D.Impulse);

			if (fuel_meter.fillAmount < 0.2f && fuel_tank_list.Count == 0 && Random.Range (0, 2) > 0) {
				GameObject fuel = Instantiate (FUEL_TANK, new Vector3 (playercar.transform.localPosition.x + Random.Range (5, 8), playercar.transform.position.y + 10f, playercar.transform.localPosition.z), Quaternion.identity);
				fuel_tank_list.Add (fuel);
			}
			if (fuel_meter.fillAmount == 0f) {
				CarCrash.EndlessFailbool = true;
			}
		}
	}

	void OnMouseDown () {
		flag = true;
	}

	void OnMouseUp () {
		flag = false;
	}
}
