/*
 * Rotates this object about Y in fixed steps on horizontal mouse swipes, and loads a scene when a
 * press raycasts onto an object named home or Play. Both happen only while
 * InsufficientCoinInShop._noCoinOn is true. Mouse-down stores the start point that mouse-up
 * measures from, and every frame eases the rotation toward _rot.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

public class CircleRotation : MonoBehaviour
{
	RaycastHit hit;
	Quaternion _rot;
	Transform _from;

	void Start()
	{
		// The target starts at the current rotation, so nothing turns before a swipe.
		_rot = transform.rotation;
	}

	Vector2 firstPressPos;
	Vector2 secondPressPos;
	Vector2 currentSwipe;

	void Update ()
	{
		if (Input.GetMouseButtonDown (0) && InsufficientCoinInShop._noCoinOn) {
			firstPressPos = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit, 100)) {
				if (hit.collider != null) {
					if (hit.collider.name == "home") {
						SceneManager.LoadScene ("Menu");
					}
					if (hit.collider.name == "Play") {
						SceneManager.LoadScene ("Selection_page");
					}
				}
			}
		}

		if (Input.GetMouseButtonUp (0) && InsufficientCoinInShop._noCoinOn) {
			secondPressPos = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
			currentSwipe = new Vector2 (secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
			// After normalising, a drag of (100, 30) is about (0.96, 0.29) and counts as a right
			// swipe.
			currentSwipe.Normalize ();
			if (currentSwipe.y > 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f) {
				Debug.Log ("up swipe");
			}
			if (currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f) {
				Debug.Log ("down swipe");
			}
			if (currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f) {
				Debug.Log ("left swipe");
				_rot = Quaternion.Euler (new Vector3 (0, transform.localEulerAngles.y + 32.73f, 0));
			} 
			if (currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f) {
				Debug.Log ("right swipe");
				_rot = Quaternion.Euler (new Vector3 (0, transform.localEulerAngles.y - 32.73f, 0));
			}
		}
		// At 60 fps the factor is about 0.33, closing a third of the remaining gap each frame.
		transform.rotation = Quaternion.Lerp (transform.rotation, _rot, Time.deltaTime * 20);
	}
}
