using UnityEngine;

/// <summary>
/// Blasts a box or drum on a hit by a bullet or the car, then removes it.
/// </summary>
public class EndlessBoxBlast : MonoBehaviour {
	public GameObject Box_Blast_Particle;
	GameObject _particale;
	public string _ParticleName;
	public static bool _boxBlastAudio1;
	public static bool _drumBlastAudio1;
	// Use this for initialization
	void Start () {
		// Static flags reset each Start; PlayDeadAudio reads them to play the blast sound.
		_boxBlastAudio1 = false;
		_drumBlastAudio1=false;
		_ParticleName = Box_Blast_Particle.name;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter2D(Collision2D coll){
		if (coll.transform.tag == "Bullet_tag" || coll.transform.tag == "playercar" || coll.transform.tag == "tyre_stick_L") {
			// The sound flag depends on the exact prefab name, so renaming the particle prefab
			// stops it being set.
			if (_ParticleName == "Box_Blast_particle 1") {
				_boxBlastAudio1 = true;
			}
			if (_ParticleName == "drum_blast_particle2") {
				_drumBlastAudio1 = true;
			}
			_particale = Instantiate (Box_Blast_Particle, new Vector3 (transform.position.x, transform.position.y, transform.position.z - 2), Quaternion.identity);
			if (coll.transform.tag == "Bullet_tag")
				Destroy (coll.gameObject);
			// The particle is kept for 2 seconds; a bullet is destroyed here, but the car is not.
			Destroy (_particale, 2);
			Destroy (transform.gameObject);
		}
	}
}
