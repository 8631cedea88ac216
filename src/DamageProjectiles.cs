/*
 * Shows the ship's ammunition. NewAmmo makes the first `amount` rounds visible and hides the rest.
 * Damaging gives every round the mesh damage[damageValue]. Invisible hides all of them.
 */
using UnityEngine;

public class DamageProjectiles : MonoBehaviour {

	public GameObject[] ammo;
	public Mesh[] damage;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void NewAmmo(int amount){
		for(int a=0; a<ammo.Length; a++){
			// With 5 rounds and amount 3, indices 0 to 2 are shown and 3 to 4 are hidden. An
			// amount of 0 or less hides them all.
			if (a+1 <= amount) {
				ammo[a].GetComponent<MeshRenderer>().enabled = true;
			} else {
				ammo[a].GetComponent<MeshRenderer>().enabled = false;
			}
		}
	}

	public void Damaging(int damageValue){
		for(int a=0; a<ammo.Length; a++){
			ammo[a].GetComponent<MeshFilter>().mesh = damage[damageValue];
		}
	}

	public void Invisible(){
		for(int a=0; a<ammo.Length; a++){
			ammo[a].GetComponent<MeshRenderer>().enabled = false;
		}
	}
}
