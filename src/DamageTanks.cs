/*
 * Shows tank meshes according to an amount. Each cubic tank stands for `part` units, and each
 * cylinder appears at a higher amount and changes to its double mesh at a higher amount still.
 * NewTank sets visibility and the single or double mesh and stores that choice in isDouble.
 * Damaging reads isDouble to pick the damaged mesh of the same kind, so NewTank must run first for
 * the cylinder shapes to match.
 */
using UnityEngine;

public class DamageTanks : MonoBehaviour {

	public GameObject[] cubic;
	public GameObject[] cylinder;
	public Mesh[] damageCubic;
	public Mesh[] damageSimple;
	public Mesh[] damageDouble;
	private bool[] isDouble;
	private float part;

	// Use this for initialization
	void Start () {
		// part is the number of units each tank stands for, and isDouble has room for four
		// cylinders.
		part = 3;
		isDouble = new bool[4];
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void NewTank(int amount){
		for(int a=0; a<cubic.Length; a++){
			// With part 3, cube a is shown once the amount reaches 3(a+1). For example, amount 7
			// shows cubes 0 and 1.
			if ((a+1) * part <= amount) {
				cubic[a].GetComponent<MeshRenderer>().enabled = true;
			} else {
				cubic[a].GetComponent<MeshRenderer>().enabled = false;
			}
		}

		for(int a=0; a<cylinder.Length; a++){
			// Cylinder a appears at 3(a+5) and turns double at 3(a+9). So cylinder 0 appears at 15
			// and doubles at 27.
			if ((a+5) * part <= amount) {
				cylinder[a].GetComponent<MeshRenderer>().enabled = true;
			} else {
				cylinder[a].GetComponent<MeshRenderer>().enabled = false;
			}
			if ((a+9) * part <= amount) {
				cylinder[a].GetComponent<MeshFilter>().mesh = damageDouble[0];
				isDouble[a] = true;
			} else {
				cylinder[a].GetComponent<MeshFilter>().mesh = damageSimple[0];
				isDouble[a] = false;
			}
		}
	}

	public void Damaging(int damageValue){
		for(int a=0; a<cubic.Length; a++){
			cubic[a].GetComponent<MeshFilter>().mesh = damageCubic[damageValue];
		}

		for(int a=0; a<cubic.Length; a++){
			if(isDouble[a]){
				cylinder[a].GetComponent<MeshFilter>().mesh = damageDouble[damageValue];
				Debug.Log("double");
			} else {
				cylinder[a].GetComponent<MeshFilter>().mesh = damageSimple[damageValue];
				Debug.Log("simple");
			}
		}
	}

	public void Invisible(){
		for(int a=0; a<cubic.Length; a++){
			cubic[a].GetComponent<MeshRenderer>().enabled = false;
		}

		for(int a=0; a<cubic.Length; a++){
			cylinder[a].GetComponent<MeshRenderer>().enabled = false;
		}
	}
}
