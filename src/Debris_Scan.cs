/*
 * Debris that breaks like plain debris when a Missile-tagged object or the Satelite hits it. It
 * also leaves a copy of the data prefab at its position, and in tutorial mode it reports its
 * destruction to the tutorial.
 */
using UnityEngine;

public class Debris_Scan : MonoBehaviour {

	public Transform data;
	public ParticleSystem explosion;

	private float distance;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void FixedUpdate () {
	}

	void OnCollisionEnter(Collision col){
		if (col.gameObject.tag == "Missile" || col.gameObject.name == "Satelite" ) {

			Instantiate(explosion, transform.position, Quaternion.Euler(new Vector3(-90,0,0)));
			Instantiate(explosion, transform.position, Quaternion.Euler(new Vector3(90,0,0)));

			GameObject.Find ("GUI").GetComponent<NoiseScript> ().NoiseMissile (transform);
			Instantiate(data, transform.position, Quaternion.identity);
			Destroy(this.gameObject);
			// Destroy takes effect only after the current frame, so the tutorial call below still
			// runs.
			if (Global.tutorial) {
				GameObject.Find("GUI").GetComponent<TutorialScript>().Destroyed(true);
			}
		}
	}
}
