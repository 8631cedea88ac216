using UnityEngine;

public class DataScript : MonoBehaviour {

	private GameObject player;
	private float distance;
	public int money;

	public float rotationSpeed;

	// Use this for initialization
	void Start () {
		player = GameObject.Find("Satelite");
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		// The pull-in radius of 3 counts depth too, so only a nearby pickup is drawn in.
		distance = Vector3.Distance( player.transform.position, transform.position);
		transform.Rotate( new Vector3(0,rotationSpeed,0));
		if(distance < 3){
			// Within range the pickup slides toward the craft by 0.2 units per fixed tick.
			transform.position = Vector3.MoveTowards(transform.position, player.transform.position, 0.2f);
		}
	}

	void OnTriggerEnter(Collider other){
		// No destroy here; the pickup keeps paying on each new trigger entry.
		if(other.name == "Satelite"){
			GameObject.Find("GUI").GetComponent<GUIscript>().SetGetMoney(transform, money);
			Global.money += money;
			GameObject.Find("Global").GetComponent<GlobalSound>().PlayData();
		}
	}
}
