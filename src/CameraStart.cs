/*
 * Shows the title view, aimed at view_start, until space is pressed. Update then sets state to 1
 * once and plays the pan and select sounds. After that, FixedUpdate eases the camera's position
 * toward mainMenu and its aim toward view_mainMenu over countdown physics steps, then loads the
 * Menu scene. The key is read in Update because GetKeyDown is true only in the frame of the press,
 * while the motion runs at fixed steps.
 */
using UnityEngine;

public class CameraStart : MonoBehaviour {

	public float speed;
	public float countdown;

	public Transform mainMenu;

	public Transform view_mainMenu;

	public Transform view_start;

	private Vector3 viewPosition;
	public float time;
	public float pos;
	private int state;

	// Use this for initialization
	void Start () {
		viewPosition = view_start.position;
		this.transform.LookAt(viewPosition);
		time = 0;
		state = 0;
	}
	
	// Update is called once per frame
	void FixedUpdate () {		
		if(state != 0){
			time++;
			if ( time <= countdown ){
				// Ease-in-out from 0 to 1. For example, with countdown 50, step 25 gives pos 0.5.
				pos = time / countdown * 180 - 90;
				pos *= Mathf.Deg2Rad;
				pos = ( Mathf.Sin(pos) + 1 ) / 2;
				this.transform.position = new Vector3 (Mathf.Lerp(this.transform.position.x, mainMenu.position.x, pos),
				                                       Mathf.Lerp(this.transform.position.y, mainMenu.position.y, pos),
				                                       Mathf.Lerp(this.transform.position.z, mainMenu.position.z, pos)
				                                       );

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
