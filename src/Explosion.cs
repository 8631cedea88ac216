/*
 * Spawns a random number of parts when it appears, then counts down alarm physics steps. If the
 * Satelite enters it during that window, the grain sound plays at a rate scaled by the time left.
 */
using UnityEngine;

public class Explosion : MonoBehaviour {

	public Transform parts;
	public Vector2 amount;
	public float alarm;
	private float timer;

	// Use this for initialization
	void Start () {
		// The float roll is cut down to an int. For example, amount (3, 6) gives 3, 4 or 5 parts,
		// and 6 only if the roll lands exactly on the top.
		int number = (int)Random.Range(amount.x,amount.y);
		for( int a=0; a< number; a++){
			Instantiate(parts,transform.position,Quaternion.identity);
		}
		timer = alarm;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if (timer > 0){
			timer--;
		}
	}

	void OnTriggerEnter(Collider other){
		if(other.name == "Satelite" && timer > 0){
			// The rate falls from 1 toward 0 as the timer runs out. With alarm 50 and timer 25, it
			// is 1/50 * 25 = 0.5.
			float grainRate = 1/alarm * timer;
			GameObject.Find("Global").GetComponent<GlobalSound>().PlayGrain(grainRate);
		}
	}
}
