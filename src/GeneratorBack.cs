/*
 * Scatters background debris beside this spawner in four depth bands, each on its own interval in
 * fixed steps. Farther bands sit further out along side and higher up. Lower quality levels
 * lengthen the intervals, and debris spawns only above quality level 1.
 */
using UnityEngine;

public class GeneratorBack : MonoBehaviour {

	public float side;
	public Transform debrisBack;
	public float[] distance;
	private int timer;
	
	void Start () {
		timer=0;
		//less debris when quality is lower
		if (QualitySettings.GetQualityLevel() < 5){	//<low
			// Quality levels below 5 double the intervals of the three farther bands.
			for (int d=1; d<distance.Length; d++){	//less 40, 80, 160
				distance[d]*=2;
			}
		}
		if (QualitySettings.GetQualityLevel() < 3){	//<medium
			distance[0]*=2;		//less 20
		}
		if (QualitySettings.GetQualityLevel() < 2){	//<fastest
			for (int d=0; d<distance.Length; d++){	//less 80, 160, 320, 640
				distance[d]*=2;
			}
		}
	}

	void FixedUpdate () {

		if (QualitySettings.GetQualityLevel() > 1){		//<fastest
			timer++;
			// An interval of 20 spawns once every 20 steps. Spawning needs play state and more
			// than six seconds left.
			if (timer%distance[0] == 0 && Global.state=="play" && Global.secondsLeft>6){
				Instantiate(debrisBack, new Vector3(transform.position.x + Random.Range(0f, 4f)*side, Random.Range(-2, 2), transform.position.z), Quaternion.identity);
			}
			if (timer%distance[1] == 0 && Global.state=="play" && Global.secondsLeft>6){
				Instantiate(debrisBack, new Vector3(transform.position.x + Random.Range(4f, 24f)*side, Random.Range(-2, 4), transform.position.z), Quaternion.identity);
			}
			if (timer%distance[2] == 0 && Global.state=="play" && Global.secondsLeft>6){
				Instantiate(debrisBack, new Vector3(transform.position.x + Random.Range(24f, 32f)*side, Random.Range(-2, 8), transform.position.z), Quaternion.identity);
			}
			if (timer%distance[3] == 0 && Global.state=="play" && Global.secondsLeft>6){
				Instantiate(debrisBack, new Vector3(transform.position.x + Random.Range(32f, 64f)*side, Random.Range(-2, 16), transform.position.z), Quaternion.identity);
			}
			
		}
		
	}
}
