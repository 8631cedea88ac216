using UnityEngine;

public class GlobalSound : MonoBehaviour {
	public AudioSource backgroundMenu;
	public AudioSource cameraPan;
	public AudioSource solarFlare;
	public AudioSource solarNoise;
	public AudioSource alarm;
	public AudioSource sputnikFuel;
	public AudioSource spotlights;
	public AudioSource menuMove;
	public AudioSource menuSelect;
	public AudioSource menuNot;
	public AudioSource shopBuy;
	public AudioSource grain;	//in camera
	public AudioClip[] grainClips;
	private int alarmtimer;	//fade
	private int fueltimer;
	private bool played;
	
	void Start () {
		alarmtimer=0;	fueltimer=0;	played=false;
	}

	void Update () {
		//reset sound after movement key release
		if (Input.GetKeyUp("right") || Input.GetKeyUp(KeyCode.D)){
			if (played){
				played=false;
			}
		}
		//not buy loop release
		if (shopBuy.loop){
			if (Input.GetKeyUp("left") || Input.GetKeyUp("right") || Input.GetKeyUp(KeyCode.A) || Input.GetKeyUp(KeyCode.D)){
				shopBuy.loop=false;
			}
		}
	}

	void FixedUpdate () {
		//alarm fading
		if (alarmtimer>0){
			alarmtimer--;
			// 10 steps of 0.1 fade the alarm; the volume is then restored to 0.3 for the next
			// play.
			alarm.volume-=0.1f;
			if (alarmtimer==0){
				alarm.Stop();	alarm.volume=0.3f;
			}
		}
		//fuel fading
		if (fueltimer>0){
			fueltimer--;
			// The fuel sound plays 8 fixed steps after the request, at lower pitch than data
			// pickups.
			if (fueltimer==0){
				sputnikFuel.pitch=0.7f; //700hertz
				sputnikFuel.Play();
			}
		}
		//background music
		if (Application.loadedLevel<=1 || Application.loadedLevelName=="End"){	//main or level1
			if (!backgroundMenu.isPlaying){
				backgroundMenu.volume=0;
				backgroundMenu.Play();
			}
			if (backgroundMenu.volume<1){
				backgroundMenu.volume+=0.02f;
			}
		}else{
			if (backgroundMenu.isPlaying){
				backgroundMenu.Pause();
			}
		}
	}
	///////////////////////////////////
	
	public void PlayCameraPan(){
		cameraPan.Play();
	}
	public void PlaySolarFlare(){
		solarFlare.Play();	//0.05 volume
		solarNoise.Play();	//0.1 volume
	}
	public void PlayGrain(float volume){
		grain.clip = grainClips[Random.Range(0, grainClips.Length)];	//random grain sound
		grain.volume=volume;
		grain.Play();	//depends on the amount of data 0.2 volume
	}
	
	public void PlayAlarm(){
		alarm.Play();
	}
	public void StopAlarm(){
		alarmtimer=10;	//start fade
	}
	public void PlayFuel(){
		fueltimer=8;	//start function
	}
	public void PlayData(){
		sputnikFuel.pitch=1f;
		sputnikFuel.Play();
	}
	public void PlaySpotlights(){
		spotlights.Play();
	}
	public void StopAll(){	//just before onload
		solarFlare.Stop();
		solarNoise.Stop();
		alarm.Stop();
		sputnikFuel.Stop();
		spotlights.Stop();
	}
	public void PlayMove(){
		menuMove.Play();	//spacebar start or pause, 0.25 volume
	}
	public void PlaySelect(){
		menuSelect.Play();
	}
	public void PlayNot(){
		menuNot.Play();
	}
	//shop buy sounds
	public void PlayBuyPro(){
		shopBuy.pitch=1.1f;	shopBuy.volume=0.5f;	shopBuy.loop=false;
		shopBuy.Play();		//buy projectile --- sound played, can't buy again
	}
	public void PlayBuyFuel(){
		// The fuel sound loops while buying; Update ends the loop when a move key is released.
		if (!shopBuy.isPlaying){
			shopBuy.pitch=1.4f;	shopBuy.volume=0.3f;	shopBuy.loop=true;
			shopBuy.Play();		//buy fuel
		}
	}
	public void StopBuyFuel(){
		shopBuy.loop=false;	//buy fuel
	}
	public void PlayBuyNot(){
		// Plays once per press; played is cleared on right/D release.
		if (!played){
			shopBuy.pitch=0.8f;	shopBuy.volume=0.5f;	shopBuy.loop=false;
			shopBuy.Play();	//not buy
			played=true;		//no spam
		}
	}
}
