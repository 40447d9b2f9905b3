using UnityEngine;

/// <summary>
/// On the car's third child: meter is how far the car has gone along x since it started, in whole
/// units.
/// </summary>
public class ApplyingForce : MonoBehaviour {

	public int meter;
	float start_x;

	// Use this for initialization
	void Start () {
		start_x = transform.position.x;
	}

	// Update is called once per frame
	void Update () {
		meter = (int)(transform.position.x - start_x);
	}
}
