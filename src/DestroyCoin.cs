/*
 * Removes a pickup once it falls below local y -5, moves more than 15 units past the player car on
 * the side this level uses, or a level-end flag is set. Fuel tanks also drop the first entry of
 * the forward object's fuel_tank_list, so it stays in step with the tanks still in the scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DestroyCoin : MonoBehaviour {
    public GameObject coin_break;
    private GameObject playerCar;
    private GameObject _lvlFwd;
	int lv_no;

	void Start () {
		
		playerCar = GameObject.FindWithTag("playercar");
		lv_no = SceneManager.GetActiveScene().buildIndex;
        _lvlFwd = GameObject.Find("forward");
	}
	
	void Update () {
		switch(lv_no){
		       case 4:
		       case 6:
		       case 9:
		       case 20:
		       case 23:
		       case 24:
		       case 32:
		       case 33:
		       case 37:
               case 14:
               case 40:
			// For these build indices, objects ahead of the car are culled: with the car at x 40,
			// anything beyond x 55 goes.
			if(transform.localPosition.y < -5 || transform.localPosition.x > (playerCar.transform.localPosition.x + 15))
			{
				Destroy (transform.gameObject);
                    // Destroy takes effect at the end of the frame, so the tag is still readable
                    // here.
                    if (transform.tag == "fuel_tank")
                    {
                        _lvlFwd.GetComponent<LevelFwd>().fuel_tank_list.RemoveAt(0);
                    }
            }
			break;
		    default:
			// Elsewhere, objects behind the car are culled: with the car at x 40, anything below x
			// 25 goes.
			if(transform.localPosition.y < -5 || transform.localPosition.x < (playerCar.transform.localPosition.x - 15))
			{
				Destroy (transform.gameObject);

                    if (SceneManager.GetActiveScene().name != "EggCar1" && transform.tag == "fuel_tank")
                    {
                        _lvlFwd.GetComponent<LevelFwd>().fuel_tank_list.RemoveAt(0);
                    }else if(SceneManager.GetActiveScene().name == "EggCar1" && transform.tag == "fuel_tank"){
                        _lvlFwd.GetComponent<RunPlayer>().fuel_tank_list.RemoveAt(0);
                    }
            }
				break;
		}
        if (SceneManager.GetActiveScene().name != "EggCar1" && LevelDestroy.coining_invisible)
        {
			Destroy(transform.gameObject);            
        }
        else if(SceneManager.GetActiveScene().name == "EggCar1" && LevelEggCollider.isEndlessFail)
        {
            Destroy(gameObject);
        }
	}

    void OnCollisionEnter2D(Collision2D coll)
    {
    }

}
