/*
 * Sits on each section marker trigger. When the car enters one, it moves the other road section to
 * start where this one ends and raises a static flag that ObstacleGenerator consumes. The first
 * entry also spawns the huddles prefab. LateUpdate releases the car's Rigidbody2D once
 * MovingCamera reports that the start delay is over.
 */
using UnityEngine;

public class PathChanging : MonoBehaviour
{
	public string path_marking;
	public string player_name;
	public GameObject huddles;
	GameObject spawned_huddles;
	public GameObject path1; 
	public GameObject path2;
	float path_size;
	GameObject huddle;
	GameObject player_car;
	float path1_size;
	float path2_size;
	public static bool _path1Call;
	public static bool _path2Call;

	bool _realease;
	// Use this for initialization
	void Start ()
	{
		_path1Call = false;
		_path2Call = false;
		_realease = true;
		path_size = path1.GetComponent<Collider2D> ().bounds.size.x;
		path1_size = path1.GetComponent<Collider2D> ().bounds.size.x;
		path2_size = path2.GetComponent<Collider2D> ().bounds.size.x;
		huddle = GameObject.FindWithTag ("end_huddles");
		player_car = GameObject.FindWithTag ("playercar");
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		// The tag check is nested inside this null check, so huddles spawn only while none exist,
		// placed 4 units behind the car's x.
		if(spawned_huddles==null)
		if (coll.transform.tag == "playercar") {
			spawned_huddles = Instantiate(huddles,new Vector3 (player_car.transform.localPosition.x - (4f), 1.63f, 5f), Quaternion.identity);
		}

		if (coll.transform.tag == "playercar" && transform.name == "path1_mark") {
			// Example: with path1 at x 0 and a collider width of 20, path2 moves to x 20, directly
			// after path1.
			path2.transform.localPosition = new Vector3 (path1.transform.localPosition.x + (path1_size), path2.transform.localPosition.y, path2.transform.localPosition.z);
			path_marking = transform.gameObject.name;
			player_name = coll.transform.gameObject.name;
			_path1Call = true;
		}

		if (coll.transform.tag == "playercar" && transform.name == "path2_mark") {
			path1.transform.localPosition = new Vector3 (path2.transform.localPosition.x + (path2_size), path1.transform.localPosition.y, path1.transform.localPosition.z);
			path_marking = transform.gameObject.name;
			player_name = coll.transform.gameObject.name;
			_path2Call = true;
		}
	}



	void OnTriggerExit2D(Collider2D coll)
	{
	}

	void LateUpdate()
	{
		if (MovingCamera.loading_wait_end && _realease == true) {
			// The flag is cleared first, so the physics release happens only once.
			_realease = false;
			player_car.GetComponent<Rigidbody2D> ().isKinematic = false;
			player_car.GetComponent<Rigidbody2D> ().freezeRotation = false;
		}
	}
}
