using UnityEngine;

/// <summary>
/// Blasts a level's box or drum on a hit by a bullet or the car, then removes it.
/// </summary>
public class BoxBlast : MonoBehaviour {
	public GameObject Box_Blast_Particle;
	GameObject _particale;
	public static bool _boxBlastAudio;
	public static bool _drumBlastAudio;

	// Use this for initialization
	void Start () {
		_boxBlastAudio = false;
		_drumBlastAudio = false;
	}

	void OnCollisionEnter2D (Collision2D coll) {
		if (coll.transform.tag == "Bullet_tag" || coll.transform.tag == "playercar" || coll.transform.tag == "tyre_stick_L") {
			// PlayDeadAudio plays the box or drum sound for these flags.
			if (Box_Blast_Particle.name == "Box_Blast_particle 1") {
				_boxBlastAudio = true;
			}
			if (Box_Blast_Particle.name == "drum_blast_particle2") {
				_drumBlastAudio = true;
			}
			_particale = Instantiate (Box_Blast_Particle, new Vector3 (transform.position.x, transform.position.y, transform.position.z - 2), Quaternion.identity);
			if (coll.transform.tag == "Bullet_tag")
				Destroy (coll.gameObject);
			Destroy (_particale, 2);
			Destroy (transform.gameObject);
		}
	}
}
