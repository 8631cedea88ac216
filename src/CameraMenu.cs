/*
 * Moves the main menu camera between two framings, driven by the public state string. In "wait" it
 * eases both position and look point from mainMenu to mission over countdown physics steps. It
 * switches on two spotlights near the end of that move, then sets state to "mission" and enables
 * the mission canvas. In "wait2" it turns the lights off, eases back, and finishes in "mainMenu".
 * time counts physics steps and is set back to 0 when each move ends.
 */
using UnityEngine;

public class CameraMenu : MonoBehaviour {

	public float speed;
	public float countdown;

	public string state;

	public Transform mainMenu;
	public Transform mission;
	
	public Transform view_mainMenu;
	public Transform view_mission;

	private Vector3 viewPosition;
	public float time;
	public float pos;

	public GameObject light1;
	public GameObject light2;
	/// <summary>
	/// Random frame offsets of 0 to 5, so each spotlight switches on at a slightly different
	/// moment. They are rolled again after each move to the mission view.
	/// </summary>
	private int lightRan1;
	private int lightRan2;

	public Canvas menuMission;

	private GlobalSound gs;

	// Use this for initialization
	void Start () {
		state = "mainMenu";
		this.transform.position = mainMenu.position;
		viewPosition = view_mainMenu.position;
		this.transform.LookAt(viewPosition);
		time = 0;
		lightRan1 = Random.Range(0,6);
		lightRan2 = Random.Range(0,6);
		gs = GameObject.Find("Global").GetComponent<GlobalSound>();
	}

	// Update is called once per frame
	void FixedUpdate () {
		if(state == "wait"){
			time++;
			if ( time <= countdown ){
				// time/countdown runs from 0 to 1 and maps to -90..90 degrees. (sin + 1) / 2 is
				// then 0 at the start, 0.5 halfway and 1 at the end.
				pos = time / countdown * 180 - 90;
				pos *= Mathf.Deg2Rad;
				pos = ( Mathf.Sin(pos) + 1 ) / 2;
				// Each lerp starts from the current position rather than the starting one, so the
				// movement builds on itself and settles on the target before pos reaches 1.
				this.transform.position = new Vector3 (Mathf.Lerp(this.transform.position.x, mission.position.x, pos),
				                                       Mathf.Lerp(this.transform.position.y, mission.position.y, pos),
				                                       Mathf.Lerp(this.transform.position.z, mission.position.z, pos)
				                                       );
				viewPosition = new Vector3 (Mathf.Lerp(viewPosition.x, view_mission.position.x, pos),
				                           Mathf.Lerp(viewPosition.y, view_mission.position.y, pos),
				                            Mathf.Lerp(viewPosition.z, view_mission.position.z, pos)
				                            );
				this.transform.LookAt(viewPosition);
				// The step counter is compared for an exact step. With countdown 100 and lightRan1
				// 3, light1 switches on at step 67. With lightRan2 3, light2 follows at step 82.
				if ( time == countdown - 30 - lightRan1 ){
					light1.SetActive(true);
					gs.PlaySpotlights();
				}

				if ( time == countdown - 15 - lightRan2 ){
					light2.SetActive(true);
					gs.PlaySpotlights();
				}
		
			} else {
				state = "mission";
				time = 0;
				// A third spotlight sound plays on arrival, together with showing the mission
				// canvas.
				gs.PlaySpotlights();
				menuMission.enabled = true;
				lightRan1 = Random.Range(0,6);
				lightRan2 = Random.Range(0,6);
			}
		}

		if(state == "wait2"){
			time++;
			if ( time <= countdown ){
				// On the first return step where light1 is still on, both lights are switched off
				// together.
				if ( light1.activeSelf ){
					light1.SetActive(false);
					light2.SetActive(false);
				}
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
				state = "mainMenu";
				time = 0;
			}
		}
	}
}
