using UnityEngine;

public class FireLayer : MonoBehaviour {
	RaycastHit2D hit;
	Vector3 mousePos, screenPos;
	// Use this for initialization
	void Start () {
		mousePos = Input.mousePosition;
		// Set once from the mouse position at start and never read after.
		mousePos.z = 10f;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0)){
			// A zero direction casts at a single point, finding whichever collider lies under the
			// click.
			hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint( Input.mousePosition ), Vector2.zero);
			if (hit.collider != null) {
				Debug.Log ("Target Name: " + hit.transform.name);
			}
		}
	}
}
