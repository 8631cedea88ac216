using UnityEngine;

public class Fuel : MonoBehaviour {
	
	public float rotationSpeed;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		// Spins a fixed angle per fixed tick, not per second.
		transform.Rotate( new Vector3(0,rotationSpeed,0));
	}
}
