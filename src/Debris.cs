/*
 * Gives a debris piece a random orientation at spawn. When a Missile-tagged object or the Satelite
 * hits it, it spawns two explosion effects tilted opposite ways about x, asks the GUI's
 * NoiseScript for a missile noise at its position, and destroys itself.
 */
using UnityEngine;

public class Debris : MonoBehaviour {

	public ParticleSystem explosion;

	// Use this for initialization
	void Start () {
		this.transform.Rotate( Random.Range(0,360), Random.Range(0,360), Random.Range(0,360));
	}
	
	// Update is called once per frame
	void FixedUpdate () {
	
	}

	void OnCollisionEnter(Collision col){
		if (col.gameObject.tag == "Missile" || col.gameObject.name == "Satelite" ) {
			Instantiate(explosion, transform.position, Quaternion.Euler(new Vector3(-90,0,0)));
			Instantiate(explosion, transform.position, Quaternion.Euler(new Vector3(90,0,0)));
			GameObject.Find ("GUI").GetComponent<NoiseScript> ().NoiseMissile (transform);
			Destroy(this.gameObject);
		}
	}
}
