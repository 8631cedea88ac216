/*
 * Moves the in-game camera between the shopping and play positions while always aiming at the
 * fixed point (0, 0, 16.5). It starts at play in tutorial mode and at shopping otherwise. After
 * that it follows the shared Global.state: "wait" eases toward play and "wait2" eases toward
 * shopping, each over countdown physics steps. Once time is past countdown, the camera stays where
 * it is.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour {

	public float speed;
	public float countdown;

	public Transform shopping;
	public Transform play;
	public float time;
	public float pos;

	// Use this for initialization
	void Start () {
		if(Global.tutorial){
			this.transform.position = play.position;
			this.transform.LookAt(new Vector3(0,0,16.5f));
			time = 0;
		} else {
			this.transform.position = shopping.position;
			this.transform.LookAt(new Vector3(0,0,16.5f));
			time = 0;
		}
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if(Global.state == "wait"){
			time++;
			if ( time <= countdown ){
				// Same ease-in-out curve: time 0..countdown maps to -90..90 degrees, and (sin + 1)
				// / 2 runs from 0 to 1. With countdown 60, step 30 gives 0.5.
				pos = time / countdown * 180 - 90;
				pos *= Mathf.Deg2Rad;
				pos = ( Mathf.Sin(pos) + 1 ) / 2;
				// Lerping from the current position each step makes the camera close in faster
				// than pos alone would suggest.
				this.transform.position = new Vector3 (Mathf.Lerp(this.transform.position.x, play.position.x, pos),
			                                       Mathf.Lerp(this.transform.position.y, play.position.y, pos),
			                                       Mathf.Lerp(this.transform.position.z, play.position.z, pos)
			                                       );
				this.transform.LookAt(new Vector3(0,0,16.5f));
			}
		}

		if(Global.state == "wait2"){
			time++;
			if ( time <= countdown ){
				pos = time / countdown * 180 - 90;
				pos *= Mathf.Deg2Rad;
				pos = ( Mathf.Sin(pos) + 1 ) / 2;
				this.transform.position = new Vector3 (Mathf.Lerp(this.transform.position.x, shopping.position.x, pos),
				                                       Mathf.Lerp(this.transform.position.y, shopping.position.y, pos),
				                                       Mathf.Lerp(this.transform.position.z, shopping.position.z, pos)
				                                       );
				this.transform.LookAt(new Vector3(0,0,16.5f));
			}
		}
	}
}
