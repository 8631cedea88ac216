/*
 * A single explosion fragment. At start it gets a random heading, size and spin rate. Each physics
 * step it moves along its own up axis, tumbles its child, drifts back along z by Satelite.vspeed,
 * and is destroyed once z drops below -40.
 */
using UnityEngine;

public class ExplosionParticle : MonoBehaviour {

	public Transform child;
	private Vector3 rot;
	private float speed;

	// Use this for initialization
	void Start () {
		// A random local z roll followed by a world y turn scatters the local up direction that
		// Translate moves along.
		this.transform.Rotate(0,0,Random.Range(0,359));
		this.transform.Rotate(0, Random.Range(0,359), 0, Space.World);
		child.transform.localScale = new Vector3(Random.Range(0.1f,0.4f),Random.Range(0.1f,0.4f),Random.Range(0.1f,0.4f) );
		rot = new Vector3( Random.Range(0.1f,3f), Random.Range(0.1f,3f), Random.Range(0.1f,3f));
		speed = Random.Range(0.03f,0.09f);
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		this.transform.Translate(0,speed,0);
		child.Rotate(rot);
		this.transform.position += new Vector3(0,0,-Satelite.vspeed);
		if(this.transform.position.z < -40 ){
			Destroy(this.gameObject);
		}
	}
}
