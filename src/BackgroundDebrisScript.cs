/*
 * Spawns a background debris piece with a random spin and size, then moves it toward negative z
 * each physics step at the satellite's speed until it touches a ResetDebris trigger and is
 * destroyed.
 */
using UnityEngine;

public class BackgroundDebrisScript : MonoBehaviour {

	public Transform objekt;
	private float scale;
	private Rigidbody rb;
	private float vspeed;

	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody>();
		objekt.Rotate( new Vector3(Random.Range(0,359),Random.Range(0,359),Random.Range(0,359)));
		// Integer Random.Range leaves out the upper bound, so this gives 1 to 5; a 5 becomes 8, so
		// sizes are 1, 2, 3, 4 or 8.
		scale = Random.Range(1,6);
		if(scale == 5){
			scale = 8;
		}
		this.transform.localScale = new Vector3(scale,scale,scale);
		// The speed is read once here, so the piece keeps this value even if Satelite.vspeed
		// changes later.
		vspeed = Satelite.vspeed;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		rb.MovePosition( new Vector3 ( transform.position.x, transform.position.y, transform.position.z -vspeed  ));
	}

	void OnTriggerEnter(Collider other){
		if(other.tag == "ResetDebris"){
			Destroy(this.gameObject);
		}
	}
}
