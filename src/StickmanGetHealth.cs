using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Health of one stickman, on the figure's root: max_bullet hits empty its health bar, the UI Image
/// among its children.
/// </summary>
public class StickmanGetHealth : MonoBehaviour {

	public int max_bullet;
	public int hitBullets;
	public int restBullet;
	public bool firstScoreHitBycar;
	Image healthBar;

	// Use this for initialization
	void Start () {
		restBullet = max_bullet;
		healthBar = GetComponentInChildren<Image> ();
	}

	public void HealthBarReduce () {
		restBullet = max_bullet - hitBullets;
		if (restBullet < 0) {
			restBullet = 0;
		}
		healthBar.fillAmount = (float)restBullet / max_bullet;
	}

	/// <summary>
	/// A car hit takes a Hulk's whole health; the figure goes after 1 s, as a figure shot up to its
	/// max_bullet does.
	/// </summary>
	public void DestroyCarHitHulk () {
		hitBullets = max_bullet;
		HealthBarReduce ();
		Destroy (gameObject, 1);
	}
}
