/*
 * On touching the ground pieces named path1 or path2, reads the meter count from the car's third
 * child and stores it as the best distance if it is at least the stored value. It then reloads the
 * current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EggCollider : MonoBehaviour {
	int final_distance;
	GameObject car;
	// Use this for initialization
	void Start () {
		car = GameObject.Find ("car");
	}
	// Update is called once per frame
	void Update () {

	}
	void OnCollisionEnter2D(Collision2D coll){
		if (coll.gameObject.name == "path1" || coll.gameObject.name == "path2") {
			final_distance = car.transform.GetChild(2).GetComponent<ApplyingForce> ().meter;
			if (PlayerPrefs.GetInt ("distance") <= final_distance) {
				PlayerPrefs.SetInt ("distance", final_distance);
				print (PlayerPrefs.GetInt ("distance"));
			}
			SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex);
		}
	}
}
