using UnityEngine;

/// <summary>
/// On the egg of the endless run: the egg touching the road ends the run, through LevelEggCollider.
/// </summary>
public class CarCrash : MonoBehaviour {

	public static bool EndlessFailbool;

	// Use this for initialization
	void Start () {
		EndlessFailbool = false;
	}

	void OnCollisionEnter2D (Collision2D coll) {
		if ((coll.gameObject.name == "endless_path" || coll.gameObject.name == "path1" || coll.gameObject.name == "path2") && !LevelEggCollider.isEndlessFail) {
			EndlessFailbool = true;
		}
	}
}
