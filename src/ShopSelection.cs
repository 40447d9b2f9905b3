using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// Scene hub: each method loads one shop scene by name, so those names must match the scenes in the
/// build.
/// </summary>
public class ShopSelection: MonoBehaviour {
	
	
	// Use this for initialization
	void Start ()
	{

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void CarShop(){
		SceneManager.LoadScene ("CarShop");
	}
	public void	GunShop(){
		SceneManager.LoadScene ("GunShop");

	}
	public void	BoosterShop(){
		SceneManager.LoadScene ("BoosterShop");
	}
	public void FuelShop(){
		SceneManager.LoadScene ("FuelShop");
	}
	public void Home(){
		SceneManager.LoadScene ("Menu");
	}
}
