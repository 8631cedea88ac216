/*
 * Holds pools of audio clips and puts a random clip from a pool into a given AudioSource. The
 * background clip is instead chosen by index and played on its own source.
 */
using UnityEngine;

public class SoundDiversity : MonoBehaviour {

	public AudioClip[] attackThruster;
	public AudioClip[] projectileLaunch;
	public AudioClip[] beep;
	public AudioClip[] scan;
	public AudioSource backSource;
	public AudioClip[] background;
	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ChangeThrusterClip(AudioSource source){
		// The int overload of Random.Range excludes its maximum, so a pool of 3 yields index 0, 1
		// or 2.
		int random = Random.Range(0, attackThruster.Length);
		source.clip = attackThruster[random];
	}

	public void ChangeProjectileClip(AudioSource source){
		int random = Random.Range(0, projectileLaunch.Length);
		source.clip = projectileLaunch[random];
	}

	public void ChangeBeepClip(AudioSource source){
		int random = Random.Range(0, beep.Length);
		source.clip = beep[random];
	}

	public void ChangeScanClip(AudioSource source){
		int random = Random.Range(0, scan.Length);
		source.clip = scan[random];
	}

	/// <summary>
	/// select must be a valid index into background; unlike the others, this starts playback at
	/// once.
	/// </summary>
	public void ChangeBackgroundClip(int select){
		backSource.clip = background[select];
		backSource.Play();
	}

}
