/*
 * Follows the car tagged playercar along x. It keeps the camera 1 unit ahead of the car, moves at
 * most 3 units per frame and holds y and z at their start values. The static loading_wait_end
 * turns true once more than 3 seconds have passed since Start, and PathChanging waits on it to
 * release the car.
 */
using UnityEngine;

public class MovingCamera : MonoBehaviour
{
    public static bool loading_wait_end;

	GameObject player;
	Vector3 vec;
	Vector2 play;
	Vector2 scen;
	public static float delay_end;
	AudioSource audios;

	// Use this for initialization
	void Start ()
	{
        loading_wait_end = false;
		vec = transform.localPosition;
		audios = GetComponent<AudioSource> ();
		if(!audios.isPlaying && PlayerPrefs.GetString("sound")=="on")
			audios.Play ();
		
        delay_end = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
        if(!loading_wait_end)
            delay_end += Time.deltaTime;
        if (delay_end > 3 && !loading_wait_end) 
        {
            loading_wait_end = true;
        }
		vec.x = GameObject.FindWithTag ("playercar").transform.localPosition.x;
		vec.x = vec.x + (1f);

		transform.localPosition = Vector3.MoveTowards (transform.localPosition, vec, 3f);
	}
}
