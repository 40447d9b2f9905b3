/*
 * Spawns coins near the player car at a height of 3, starting after LevelCameraMoving.loading_wait
 * is set. While LevelDestroy.coining_invisible is false, it places one coin per frame, counting
 * coin_quantity down to below zero. Once the most recent coin is gone, it refills the count. The
 * "mode" and "select_level" preferences choose the spawn side and the offset.
 */
using UnityEngine;

public class LevelCoinGenerator : MonoBehaviour {
	
	GameObject player;
	
	Vector2 player_pos;
	
	/// <summary>
	/// Starts at 0, so the first batch is a single coin; its value also shifts each coin's x.
	/// </summary>
	int coin_quantity;
	
	public  GameObject coin_quantityprefab;
	
	float gap = 0f;
	
	GameObject coin_duplicate;
	
	Vector3 coin_pos;
	
	GameObject clon_indicate;
	 
	GameObject playercar;
	
	// Use this for initialization
	void Start () {
		gap = 0f;
		
		playercar = GameObject.FindWithTag("playercar");
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if (LevelCameraMoving.loading_wait == true) {
			
			
			player_pos =  playercar.transform.localPosition;
			
			if (PlayerPrefs.GetInt ("mode") == 1) {
				
				
				
				
				if (LevelDestroy.coining_invisible == false && coin_quantity >= 0) {
					
					
					switch (PlayerPrefs.GetInt ("select_level")) {
					case 4: 
					case 6: 
					case 9:	
					case 20:
					case 23:	
					case 24:
					case 14:			
						// Example: player at x 50, count 1, gives a coin at 40; the next frame,
						// count 0, gives 39, assuming the player stays put.
						coin_duplicate = Instantiate(coin_quantityprefab,new Vector3(player_pos.x - 11f + coin_quantity,3f,0f),Quaternion.identity);
						
						coin_quantity = coin_quantity-1;
						break;
					default:
						coin_duplicate = Instantiate(coin_quantityprefab,new Vector3(player_pos.x +11f + coin_quantity,3f,0f),Quaternion.identity);
						
						coin_quantity = coin_quantity-1;
						break;
					} //switch mode 1
				}
				
			}//if mode 1
			
			
			
			//For Mode 2
			
			
			if (PlayerPrefs.GetInt ("mode") == 2) {
				
				
				
				if (LevelDestroy.coining_invisible == false && coin_quantity >= 0) {
					
					
					switch (PlayerPrefs.GetInt ("select_level")) {
					case 2: 
					case 3: 
					case 7:				
					case 10:		
						coin_duplicate = Instantiate(coin_quantityprefab,new Vector3(player_pos.x - 10f + coin_quantity,3f,-0.5f),Quaternion.identity);
						
						coin_quantity = coin_quantity-1;
						break;
					default:
						coin_duplicate = Instantiate(coin_quantityprefab,new Vector3(player_pos.x +10f + coin_quantity,3f,-0.5f),Quaternion.identity);
						
						coin_quantity = coin_quantity-1;
						break;
					} //switch mode 2
				}
				
			
			
			}//if mode 2
			
			//reset coin quantity when no coin is left
			if (coin_duplicate == null) {
				
				// The int overload excludes the max, so this is always 1. Unity's null check also
				// matches a destroyed coin, so a refill happens after the last spawned coin is
				// removed.
				coin_quantity = UnityEngine.Random.Range(1,2);
				
			}

		}//loading wait
	}//update
}//monobehaviour
