/*
 * Handles hits on one body part of a ragdoll figure whose parts are kinematic Rigidbody2Ds under a
 * shared parent. A hit by the player car, a tyre or a bullet releases the kinematic parts, counts
 * them in the shared static hiting_count, and pushes every 13th one along the level's direction.
 * It also tints the part red, spawns short-lived blood and schedules the figure's removal. Contact
 * between a hand or lower leg and the endless path freezes the whole figure kinematic again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StickMan : MonoBehaviour
{
	
	public Rigidbody2D[] rbs;
	private string playername;
	
	public GameObject blood;
	private GameObject blood1;
	private GameObject parent;
	private Rigidbody2D thisRigidbody;

	private int ss;
	private int scene_no;
	public bool kinamaticTrue;
	/// <summary>
	/// These statics are shared by every StickMan; each instance's Start resets validation and both
	/// removeAtList flags, but never hiting_count.
	/// </summary>
	public static int hiting_count ;
	public static int validation;
	public static bool removeAtList;
	private AudioSource audios;
	public static bool removeAtListEndless;
	public int endlessHittingScore;
	public int count_hittedBullets;
	private UnityEngine.UI.Image healthBar;
	private float vv;
	
	
	void Start ()
	{
		count_hittedBullets = 0; 
		removeAtListEndless = false;
		removeAtList = false;
		validation = 0;

		scene_no = SceneManager.GetActiveScene ().buildIndex;
		ss = 0;
		kinamaticTrue = false;
		
		PlayerPrefs.DeleteKey ("HITS");
		parent = this.transform.parent.gameObject;
		// Holds the bodies of every part under the shared parent, this one included, so a hit on
		// any part acts on the whole figure.
		rbs = parent.GetComponentsInChildren<Rigidbody2D>();
		playername=GameObject.FindWithTag("playercar").name;
		thisRigidbody = GetComponent<Rigidbody2D>();

		if(this.GetComponent<AudioSource>() != null){
			audios = this.GetComponent<AudioSource>();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{

	} 
	
	void OnCollisionEnter2D (Collision2D coll)
	{	
		bool handled = false;
		// Skipped in the scene with build index 26, where handled stays false.
		if (SceneManager.GetActiveScene ().buildIndex != 26) {
			if (coll.transform.tag == "playercar" || coll.transform.tag == "tyre_stick_L" || coll.transform.tag == "Bullet_tag") {
				handled = true;
				int i = 0;							
				foreach (Rigidbody2D rb in rbs) {

					if(rb.gameObject.GetComponent<AudioSource>() != null && audios == null){
						audios = rb.gameObject.GetComponent<AudioSource>();
					}
					// Only bodies that are still kinematic are released, so a repeated hit
					// releases nothing and adds nothing to hiting_count, which rises once per
					// released body.
					if (rb.isKinematic) {
						
						rb.isKinematic = false;
						removeAtList = true;
						hiting_count = hiting_count + 1;
						i = i + 1;

						// Only every 13th body released in one collision plays the sound and gets
						// an impulse; with 26 kinematic bodies, the 13th and 26th are pushed. The
						// impulse is speed times Time.deltaTime / 800: backward with
						// LevelBwd.speed_bwd for the listed levels of mode 1 or 2, and forward
						// with LevelFwd.speed_fwd otherwise. In any other mode no force is
						// applied.
						if (i % 13 == 0) {
						
							if (audios != null && !audios.isPlaying && PlayerPrefs.GetString("sound") == "on") {
								audios.Play();
							}

							if (PlayerPrefs.GetInt ("mode") == 1) {
								switch (PlayerPrefs.GetInt ("select_level")) {
								case 4:
								case 6:
								case 9:
								case 20:
								case 23:
								case 24:
								case 14:
									rb.AddForce (new Vector2 (-LevelBwd.speed_bwd * Time.deltaTime / 800, 0), ForceMode2D.Impulse);
									break;
								default:
									rb.AddForce (new Vector2 (LevelFwd.speed_fwd * Time.deltaTime / 800, 0), ForceMode2D.Impulse);
									break;
								}
							}
							if (PlayerPrefs.GetInt ("mode") == 2) {
								switch (PlayerPrefs.GetInt ("select_level")) {
								case 2:
								case 3:
								case 7:
								case 10:
									rb.AddForce (new Vector2 (-LevelBwd.speed_bwd * Time.deltaTime / 800, 0), ForceMode2D.Impulse);
									break;
								default:
									rb.AddForce (new Vector2 (LevelFwd.speed_fwd * Time.deltaTime / 800, 0), ForceMode2D.Impulse);
									break;
								}
							}
						}
					}
				}											
			}
		}
		
		// Runs only when the branch above did not, and only in the EggCar1 scene. validation
		// becomes 1 on the first release, which blocks later contacts with any StickMan until a
		// Start resets it; here hiting_count rises only on the 13th body.
		if (!handled && SceneManager.GetActiveScene ().name == "EggCar1") {
			if (coll.transform.tag == "playercar" || coll.transform.tag == "tyre_stick_L" ) {
				if (validation == 0 && !CarCrash.EndlessFailbool) {					
					
					int i = 0;							
					foreach (Rigidbody2D rb in rbs) {
						if (rb.gameObject.GetComponent<AudioSource> () != null && audios == null) {
							audios = rb.gameObject.GetComponent<AudioSource> ();
						}
						
						if (rb.isKinematic) {
							
							rb.isKinematic = false;
							i = i + 1;
							validation = 1;
							if (i % 13 == 0) {


								if (audios != null && !audios.isPlaying && PlayerPrefs.GetString ("sound") == "on") {
									audios.Play ();
								}


								hiting_count = hiting_count + 1;
								rb.AddForce (new Vector2 (RunPlayer.speed_fwd * Time.deltaTime / 800, 0), ForceMode2D.Impulse);
								removeAtListEndless = true;
							} 
						}									
					}

								
				}
			}
		}
		
		// Runs for every car, tyre or bullet hit in any scene: the part turns red, and a blood
		// copy is spawned and removed after 1.2 seconds.
		if (coll.transform.tag == "playercar" || coll.transform.tag == "tyre_stick_L" || coll.transform.tag == "Bullet_tag") {
			GameObject stick_parent = this.transform.parent.gameObject;	
			GetComponent <SpriteRenderer> ().color = Color.red;
			blood1 = Instantiate (blood, transform.position, Quaternion.identity);
			if (coll.transform.tag == "Bullet_tag") {
				// Each bullet adds to hitBullets on the root's StickmanGetHealth, and once
				// hitBullets reaches max_bullet the figure is removed after 1 second. The bullet
				// itself is always destroyed, while a car or tyre hit removes the figure after 100
				// seconds.
				transform.root.GetComponent<StickmanGetHealth> ().hitBullets = transform.root.GetComponent<StickmanGetHealth> ().hitBullets + 1;
				if ((transform.root.GetComponent<StickmanGetHealth> ().max_bullet - transform.root.GetComponent<StickmanGetHealth> ().hitBullets) <= 0) {
					Destroy (stick_parent, 1);
				}
				Destroy (coll.gameObject);
			} else {
				Destroy (stick_parent, 100);
			}
			Destroy (blood1, 1.2f);
		}

		if ((coll.transform.gameObject).name == "endless_path") {
			if (transform.name == "right_finger" || transform.name == "left_finger" || transform.name == "right_leg_down" || transform.name == "left_leg_down") 
			{
				// Only while validation is 0, every body of the figure is made kinematic with
				// constraints cleared; kinamaticTrue limits this to once per part.
				if (validation == 0 && !kinamaticTrue) {
					
					foreach (Rigidbody2D rb in rbs) {
						
						rb.constraints = RigidbodyConstraints2D.None;
						
						rb.isKinematic = true;
					}
					kinamaticTrue = true;
				}
			}				
		}
		
		
	}
	
	void OnCollisionExit2D(Collision2D coll)
	{
	}
	
}
