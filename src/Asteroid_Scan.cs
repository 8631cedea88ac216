using UnityEngine;

public class Asteroid_Scan : MonoBehaviour {

	public Material target;
	public Material cleared;
	public int money;
	public BoxCollider scanRange;
	public AudioSource asteroidScanned;

	// Use this for initialization
	void Start () {
		// Scanner levels outside 0 to 4 leave the collider at its scene size; level 0 shrinks it
		// to nothing so no scan can trigger.
		switch(Global.scanners)	{
			case 0: scanRange.size = new Vector3(0,0,0); break;
			case 1: scanRange.size = new Vector3(6.7f,2,2); break;
			case 2: scanRange.size = new Vector3(7.8f,2,2); break;
			case 3: scanRange.size = new Vector3(9.9f,2,2); break;
			case 4: scanRange.size = new Vector3(10,2,2); break;
		}
	}
	
	// Update is called once per frame
	void FixedUpdate () {
	}

	void OnTriggerEnter(Collider other){
		// Matches the player's craft by object name, so renaming it in the scene stops scanning.
		if (other.name == "Satelite"){
			Global.dataCollected ++;
			Satelite.scanned = true;
			Global.money += money;
			// The cleared material shows it, and the scan range is switched off so it pays only once.
			this.GetComponentInChildren<Renderer>().material = cleared;
			scanRange.enabled = false;
			GameObject.Find("GUI").GetComponent<GUIscript>().SetGetMoney(this.transform, money);
			asteroidScanned.Play();
			if(Global.tutorial){
				(GameObject.Find("GUI").GetComponent<TutorialScript>()).Scanned();
			}
		}
	}
}
