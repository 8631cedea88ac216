/*
 * Fades a border's tint in as the satellite comes near it along x, with y and z ignored. Alpha is
 * 0 at `distance` or farther and rises in a straight line to 1 when the two x positions meet.
 */
using UnityEngine;

public class BorderScript : MonoBehaviour {

	private Transform satelite;
	private float alpha;
	public float distance;

	// Use this for initialization
	void Start () {
		satelite = GameObject.Find("Satelite").transform;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		alpha = Vector2.Distance( new Vector2(transform.position.x,0), new Vector2 ( satelite.position.x,0));
		if ( alpha < distance ){
			// Example: with distance 4 and an x gap of 1, alpha = 1 - 1/4 = 0.75.
			alpha=1-(alpha/distance);
			this.gameObject.GetComponent<Renderer>().material.SetColor("_TintColor", new Color(0.5f,0.5f,0.5f,alpha));
		} else {
			this.gameObject.GetComponent<Renderer>().material.SetColor("_TintColor", new Color(0.5f,0.5f,0.5f,0));
		}
	}
}
