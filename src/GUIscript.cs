/*
 * Shows the shared Global countdown as a mm:ss.hh clock, fills the collected-data counter once at
 * start, and plays a money popup that fades and rises. SetGetMoney restarts the popup above a
 * given object's horizontal position.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUIscript : MonoBehaviour {
	//time
	public Text clock;
	private string min;
	private string sec;
	private int micSec;
	private string microSeconds;
	//get money
	public Text getMoney;
	public float factor;
	private float moneyPos;
	private float moneyAlpha;
	private Vector3 startPos;
	//data
	public Text getData;

	void Start () {
		min="01:";
		startPos=getMoney.transform.position;
		getData.text=Global.dataCollected+"/"+Global.data;
	}

	void FixedUpdate () {
		//set time
		if (Global.secondsLeft<60){
			min="00:";
		}
		// Seconds of 60 or more are shown minus 60 under the "01:" prefix, so 75 gives "01:15".
		// Below 60 the prefix switches to "00:".
		if (Global.secondsLeft>=60)
			sec=(Global.secondsLeft-60).ToString("00");
		else if (Global.secondsLeft<10)
			sec="0"+Global.secondsLeft;
		else
			sec=(Global.secondsLeft).ToString();
		// Turns the 60 frames of a second into hundredths, so a frameCount of 30 gives 50.
		micSec=((int)Mathf.Floor((60-Global.frameCount)/0.6f));
		if (micSec<10)
			microSeconds="0"+micSec;
		else
			microSeconds=(micSec).ToString();
		if (Global.secondsLeft>0){
			clock.text=min+sec+"."+microSeconds;
		}else{
			clock.text="00:00.00";
		}
		//get money anim
		if (getMoney.color.a>0){
			// Alpha starts at 0.8 and drops 0.02 per step, so the popup fades out over 40 fixed
			// steps.
			getMoney.color=new Color(1, 1, 1, getMoney.color.a-0.02f);
			getMoney.transform.position+=new Vector3(0, 0.005f, 0);
		}
	}
	///////////////////////////////////
	
	public void SetGetMoney(Transform trans, float money){
		getMoney.text="$"+money+" million";
		getMoney.color=new Color(1, 1, 1, 0.8f);
		// Only x follows the object, scaled by factor; y and z come back to the popup's starting
		// place.
		getMoney.transform.position=new Vector3(trans.position.x*factor, startPos.y, startPos.z);
	}
}
