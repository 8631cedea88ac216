/*
 * Spawns the tutorial's fixed objects on request: a scannable asteroid at x 6, five debris pieces
 * over x -16 to 15 and 0 to 9 units ahead, and interesting debris in the centre.
 */
using UnityEngine;

public class GeneratorTutorial : MonoBehaviour {

	//objects
	public Transform asteroidScanTutorial;
	public Transform interestingDebris;
	public Transform debris;

	void Start () {
	
	}
	
	void Update () {
		
	}
	///////////////////////////////////
	
	public void CreateAsteroid(){
		Instantiate(asteroidScanTutorial, new Vector3(6, 0, transform.position.z), Quaternion.identity);
	}
	public void CreateDebris(){
		for (int i=0; i<5; i++){
			Instantiate(debris, new Vector3(Random.Range(-16, 16), 0, transform.position.z+Random.Range(0, 10)), Quaternion.identity);
		}
	}
	public void CreateInterestingDebris(){
		Instantiate(interestingDebris, new Vector3(0, 0, transform.position.z), Quaternion.identity);
	}
}
