/*
 * Keeps one stickman at a time ahead of the player car: when none is tracked it spawns a random
 * prefab, and it destroys that stickman once the car has passed it.
 */
using UnityEngine;
using System.Collections.Generic;

public class StickManGenerator : MonoBehaviour
{
	public GameObject temp_man;
	public List<GameObject> _path1GeneratedMan=new List<GameObject>();
	public List<GameObject> path1_stickman=new List<GameObject>();
	public GameObject playercar;


	// Use this for initialization
	void Start () {
		playercar = GameObject.FindWithTag ("playercar");
	}
	
	// Update is called once per frame
	void Update () {
		if (_path1GeneratedMan.Count == 0) {
			// Random.Range with ints excludes the maximum, so i is 0 to 6 and path1_stickman needs
			// at least seven prefabs; choices 5 and 6 fall back to 1 while Total_BULLETS is under
			// 30.
			int i = Random.Range(0,7);
			if (i == 5 || i == 6) {
				if (PlayerPrefs.GetInt ("Total_BULLETS") < 30) {
					i = 1;
				}
			}

			
		
			// Spawned 20 units ahead of the car and 6 to 10 above it, since Random.Range(1,6)
			// yields 1 to 5.
			temp_man =	Instantiate(path1_stickman[i],new Vector3(playercar.transform.localPosition.x + 20,playercar.transform.localPosition.y +5 + Random.Range(1,6),playercar.transform.localPosition.z),Quaternion.identity);
			_path1GeneratedMan.Add (temp_man);

		}

		// Unity reports a destroyed object as null, so a stickman destroyed elsewhere empties the
		// list and a new one spawns next frame; once the car is more than 10 units past it, it is
		// destroyed here.
		if (_path1GeneratedMan[0] != null) {
			if (playercar.transform.localPosition.x > _path1GeneratedMan[0].transform.localPosition.x + 10) {
							
				Destroy (_path1GeneratedMan [0]);
				_path1GeneratedMan.Clear ();
			}
		} else {
			_path1GeneratedMan.Clear();
		}
	}
}
