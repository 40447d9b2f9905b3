/*
 * Spawns the saved gun as a child of this object. A stored selection of 0 is treated as a fresh
 * profile: it unlocks and selects gun 1 before spawning.
 */
using UnityEngine;
using System.Collections.Generic;

public class GunGenerator:MonoBehaviour
{
	public GameObject Gun_prefab;

	public GameObject using_gun;

	public List<GameObject> Gun_Type;

	public GameObject Selected_Gun;

	public int Gun_Number;
	// Use this for initialization
	void Start ()
	{
		if (PlayerPrefs.GetInt ("SELECTED_GUN") == 0) {
			PlayerPrefs.SetInt ("Gun_unlock_1", 1);

			PlayerPrefs.SetInt ("SELECTED_GUN", 1);
		}

			if (PlayerPrefs.GetInt ("SELECTED_GUN") != 0) {
		


				// SELECTED_GUN is one-based, so gun 1 maps to Gun_Type[0].
				Gun_Number = PlayerPrefs.GetInt ("SELECTED_GUN") - 1;

				Selected_Gun = Gun_Type [Gun_Number];

			



				using_gun = Instantiate (Gun_Type [Gun_Number], gameObject.transform.position, Quaternion.identity);

					
				using_gun.transform.parent = this.gameObject.transform;

					
				
			}
			


	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
