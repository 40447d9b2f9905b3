/*
 * Fills two alternating road sections with random obstacles. When PathChanging raises its static
 * _path1Call or _path2Call as the car crosses a section marker, LateUpdate destroys the other
 * section's obstacles and spawns new ones. _change1 and _change2 alternate, so each marker
 * triggers at most one rebuild until the other marker is reached.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObstacleGenerator : MonoBehaviour
{
	
	public int a;
	public int obs_n;
	public GameObject temp;
	public List<GameObject> obstacle_Path1pos;
	public List<GameObject> obstacle_Path2pos;
	public List<GameObject> obstacle0_obj;
	public List<GameObject> obstacle1_obj;
	public List<GameObject> obstacle2_obj;
	public List<GameObject> obstacle3_obj;
	public List<GameObject> obstacle4_obj;
	public List<GameObject> obstacle5_obj;
	public List<GameObject> obstacle6_obj;
	public List<GameObject> obstacle7_obj;
	public List<GameObject> obstacle8_obj;
	public List<GameObject> obstacle9_obj;
	public List<GameObject> obstacle10_obj;
	public List<GameObject> obstacle11_obj;

	public List<GameObject> _path1Object;
	public List<GameObject> _path2Object;


	public List<GameObject> P2_obstacle0_obj;
	public List<GameObject> P2_obstacle1_obj;
	public List<GameObject> P2_obstacle2_obj;
	public List<GameObject> P2_obstacle3_obj;
	public List<GameObject> P2_obstacle4_obj;
	public List<GameObject> P2_obstacle5_obj;
	public List<GameObject> P2_obstacle6_obj;


	public static bool _change1;
	public static bool _change2;
	// Use this for initialization
	void Start ()
	{
		print(obstacle_Path2pos.Count);
		GenerateHuddlesOnPath1();
		GenerateHuddlesOnPath2();

		_change2 = true;
		_change1 = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void LateUpdate()
	{
		if (PathChanging._path1Call == true && _change1 == true) {

			_change1 = false;
			_change2 = true;

			// Both request flags are cleared, so the second block cannot also run in this frame.
			PathChanging._path2Call = false;
			PathChanging._path1Call = false;

			foreach (GameObject g in _path2Object) {
				Destroy (g);
			}	
			_path2Object.Clear ();
			GenerateHuddlesOnPath2 ();

		} 


		if (PathChanging._path2Call == true && _change2 == true) {
			_change1 = true;
			_change2 = false;

			PathChanging._path2Call = false;
			PathChanging._path1Call = false;
		
			foreach (GameObject g in _path1Object) {
				Destroy (g);
			}	
			_path1Object.Clear ();
			GenerateHuddlesOnPath1 ();
		}
	}


	public void GenerateHuddlesOnPath1()
	{

		for (a=0; a<obstacle_Path1pos.Count; a++) {

			// Integer Random.Range excludes its upper bound, so obstacle0_obj needs at least 24
			// entries here and 25 in GenerateHuddlesOnPath2. Each spawn point gets one copy, kept
			// in the path list so it can be destroyed later.
			obs_n = Random.Range (0, 24);
			temp = Instantiate (obstacle0_obj [obs_n], obstacle_Path1pos [a].transform.position, Quaternion.identity);
			_path1Object.Add(temp);
			
		}
	}

	public void GenerateHuddlesOnPath2()
	{
		
		for (a=0; a<obstacle_Path2pos.Count; a++) {
			obs_n = Random.Range (0, 25);
			temp = Instantiate (obstacle0_obj [obs_n], obstacle_Path2pos [a].transform.position, Quaternion.identity);
			_path2Object.Add(temp);

		
		}
	}
}
