/*
 * Keeps the camera looking at view_end until space is pressed. Over the next `countdown` physics
 * steps it eases the look-at point toward view_mainMenu, and then it loads the Menu scene. Only
 * the camera's aim changes; its position stays where it is.
 */
using UnityEngine;

public class CameraEnd : MonoBehaviour {

	public float speed;
	public float countdown;
	
	public Transform view_mainMenu;
	public Transform view_end;

	private Vector3 viewPosition;
	public float time;
	public float pos;
	/// <summary>
	/// 0 means waiting for input, and any other value runs the pan. Update sets it to 1 only while
	/// it is still 0.
	/// </summary>
	private int state;

	// Use this for initialization
	void Start () {
		viewPosition = view_end.position;
		this.transform.LookAt(viewPosition);
		time = 0;
		state = 0;
	}

	// Update is called once per frame
	void FixedUpdate () {
		if(state != 0){
			time++;
			if ( time <= countdown ){
				// Maps time 0..countdown to -90..90 degrees, so (sin + 1) / 2 follows an
				// ease-in-out curve from 0 to 1 and is 0.5 at the halfway step.
				pos = time / countdown * 180 - 90;
				pos *= Mathf.Deg2Rad;
				pos = ( Mathf.Sin(pos) + 1 ) / 2;
				// Each lerp starts from last step's point, not from view_end, so the aim reaches
				// the target sooner than pos alone would suggest.
				viewPosition = new Vector3 (Mathf.Lerp(viewPosition.x, view_mainMenu.position.x, pos),
				                           Mathf.Lerp(viewPosition.y, view_mainMenu.position.y, pos),
				                           Mathf.Lerp(viewPosition.z, view_mainMenu.position.z, pos)
				                           );
				this.transform.LookAt(viewPosition);
			} else {
				Application.LoadLevel("Menu");
			}
		}
	}

	void Update(){
		if ((Input.GetKeyDown("space") && state == 0)) {
			state = 1;
			GameObject.Find("Global").GetComponent<GlobalSound>().PlayCameraPan();
			GameObject.Find("Global").GetComponent<GlobalSound>().PlaySelect();
		}
	}
}
