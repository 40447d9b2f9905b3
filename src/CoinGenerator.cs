/*
 * Spawns coins ahead of the car tagged playercar in short batches. While coin_quantity is above
 * zero and LevelEggCollider.isEndlessFail is false, each frame places one coin at x = car x + 15 +
 * remaining count and y = 4, then lowers the count. Once the last spawned coin is destroyed, a new
 * batch of 1 to 3 coins is drawn.
 */
using System.Collections.Generic;
using UnityEngine;

public class CoinGenerator : MonoBehaviour
{
	GameObject player;
	Vector3 player_pos;
	int coin_quantity;
	public GameObject coin_quantityprefab;
	float delay_time;
	float gap;
	GameObject coin_duplicate,clon_indicate;
	Vector3 coin_pos;
	 List<GameObject> list = new List<GameObject> ();
	// Use this for initialization
	void Start ()
	{
		gap= 0;
		player = GameObject.FindWithTag ("playercar");
		delay_time = 0.05f;
		coin_quantity = 1;
		list = new List<GameObject> ();
	}

	// Update is called once per frame
	void Update ()
	{
		player_pos = player.transform.localPosition;
		if(coin_quantity>0 && !LevelEggCollider.isEndlessFail )
		{
			coin_duplicate = 
				Instantiate (coin_quantityprefab,
					new Vector3(player_pos.x+15.0f+(coin_quantity),4.0f,0.0f),
					Quaternion.identity);
			coin_quantity = coin_quantity - 1;		
		}
		if (coin_duplicate == null) 
		{
			coin_quantity = Random.Range (1, 4);
		}
	}
}
