/*
 * Runs a staged tutorial from FixedUpdate while Global.state is "play". Each stage counts timer
 * down from an alarm entry, then spawns objects through GeneratorTutorial, shows a panel, slows
 * time to slowMo, sets "pause" and plays a cue. After each panel, timer2 delays the continue
 * prompt, and Update resumes play on a key press. Scanned and Destroyed set the flags that decide
 * whether a stage repeats or moves on, and the last stage loads the menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialScript : MonoBehaviour {

	public int [] alarm;
	/// <summary>
	/// This is the number of fixed steps, set to 3 in Start, before the continue prompt appears and
	/// a key can dismiss the panel.
	/// </summary>
	int alarm2;
	
	public int timer;
	int timer2;

	private bool tut1;
	private bool tut2;
	private bool tut3;
	private bool tut4;
	private bool tut5;
	private bool tut6;
	private bool tut7;

	public GameObject tutorial1;
	public GameObject tutorial2;
	public GameObject tutorial3;
	public GameObject tutorial4;
	public GameObject tutorial5;
	public GameObject tutorial6;
	public GameObject tutorial7;
	public GameObject continu;

	public GameObject fuel;
	public GameObject data;
	public GameObject projectiles;
	public GameObject radius;

	public Text scanningTitle; 
	public GameObject scanningImages; 
	public Text dataTitle;

	public AudioSource hinweis;

	private bool showing;

	private GeneratorTutorial gene;

	public float slowMo;

	private bool scanned;
	private bool destroyed;

	void Start () {
		tut1 = tut2 = tut3 = tut4 = tut5 = tut6 = tut7 = showing = false;
		gene = GameObject.Find ("Generator").GetComponent<GeneratorTutorial> ();

		// The component disables itself when no tutorial is requested, but the rest of Start still
		// runs.
		if(Global.tutorial == false) {
			Debug.Log (Global.tutorial);
			this.GetComponent<TutorialScript> ().enabled = false;
		}

		alarm2 = 3;

		Global.scanners = 0;
	}

	void FixedUpdate () {
		// Each stage sets "pause" when it fires, which stops its countdown until Update restores
		// "play".
		if (Global.state == "play") {

			if (tut1 == false) {
				// In this stage loading and counting happen on separate steps. With alarm[0] =
				// 100, the panel shows on the 101st step. Later stages load and decrement in one
				// step, so an alarm of 50 takes 50 steps.
				if (timer == 0) {
					timer = alarm [0];
				}
				else {
					timer--;
					if (timer == 0) {
						tutorial1.SetActive (true);
						showing = true;
						tut1 = true;
						timer2 = alarm2;
						Time.timeScale = slowMo;
                        Global.state = "pause";
						PlayHinweis ();
					}
				}
			}


			else if (tut2 == false) {

				if (timer == 0) {
					timer = alarm [1];
				}
				if (timer > 0) {
					timer--;
					if (timer == 0) {
						fuel.SetActive (true);
						tutorial2.SetActive (true);
						showing = true;
						tut2 = true;
						// tut3 is set together with tut2, so the next stage reached is the tut4
						// one.
						tut3 = true;
						timer2 = alarm2;
						GameObject.Find("Satelite").GetComponent<Rigidbody>().velocity = new Vector3(0,0,0);
						GameObject.Find ("Ad_Tanks").GetComponent<DamageTanks> ().NewTank (40);
						Time.timeScale = slowMo;
                        Global.state = "pause";
						PlayHinweis ();
					}
				}
			}

			else if (tut4 == false) {
				if (timer == 0) {
					timer = alarm [3];
				}
				if (timer > 0) {
					timer--;
					// One step before the asteroid appears, four scanners are granted and the
					// radius display is shown.
					if(timer == 1){
						Global.scanners = 4;
						GameObject.Find ("Ad_Scanners").GetComponent<Scanner_Script> ().NewScanner (4);
						radius.SetActive(true);
					}

					if (timer == 0) {
						gene.CreateAsteroid ();
						data.SetActive (true);
						tutorial4.SetActive (true);
						showing = true;
						tut4 = true;
						timer2 = alarm2;
						GameObject.Find("Satelite").GetComponent<Rigidbody>().velocity = new Vector3(0,0,0);
						Time.timeScale = slowMo;
                        Global.state = "pause";
						PlayHinweis ();
					}
				}
			}

			else if (tut5 == false && scanned == false) {
				if (timer == 0) {
					timer = alarm [4];
				}
				if (timer > 0) {
					timer--;
					if (timer == 0) {
						gene.CreateAsteroid ();
						tutorial4.SetActive (true);
						showing = true;
						timer2 = alarm2;
						GameObject.Find("Satelite").GetComponent<Rigidbody>().velocity = new Vector3(0,0,0);
						Time.timeScale = slowMo;
                        Global.state = "pause";
						PlayHinweis ();
						scanningImages.SetActive(false);
						scanningTitle.text = "YOU'RE TOO FAR AWAY";
						scanningTitle.color = new Color(1f,0.36f,0.36f,0.8f);
					}
				}
			}

			else if (tut5 == false && scanned == true) {
				if (timer == 0) {
					timer = alarm [4];
				}
				if (timer > 0) {
					timer--;
					if (timer == 0) {
						gene.CreateDebris ();
						projectiles.SetActive (true);
						tutorial5.SetActive (true);
						showing = true;
						tut5 = true;
						timer2 = alarm2;
						GameObject.Find("Satelite").GetComponent<Rigidbody>().velocity = new Vector3(0,0,0);
						Global.projectiles = 5;
						GameObject.Find ("Ad_Projectiles").GetComponent<DamageProjectiles> ().NewAmmo (5);
						Time.timeScale = slowMo;
                        Global.state = "pause";
						PlayHinweis ();
					}
				}
			}

			else if (tut6 == false) {

				if (timer == 0) {
					timer = alarm [5];
				}
				if (timer > 0) {
					timer--;
					if (timer == 0) {
						gene.CreateInterestingDebris ();
						projectiles.SetActive (true);
						tutorial6.SetActive (true);
						showing = true;
						tut6 = true;
						timer2 = alarm2;
						GameObject.Find("Satelite").GetComponent<Rigidbody>().velocity = new Vector3(0,0,0);
						Global.projectiles = 5;
						GameObject.Find ("Ad_Projectiles").GetComponent<DamageProjectiles> ().NewAmmo (5);
						GameObject.Find ("Probes").GetComponent<Slider> ().value = 5;
						Time.timeScale = slowMo;
                        Global.state = "pause";
						PlayHinweis ();
					}
				}
			}

			else if (tut7 == false && Global.dataCollected < 2) {
				if (timer == 0) {
					timer = alarm [6];
				}
				if (timer > 0) {
					timer--;
					if (timer == 0) {
						gene.CreateInterestingDebris ();
						tutorial6.SetActive (true);
						showing = true;
						timer2 = alarm2;
						GameObject.Find("Satelite").GetComponent<Rigidbody>().velocity = new Vector3(0,0,0);
						Global.projectiles = 5;
						GameObject.Find ("Ad_Projectiles").GetComponent<DamageProjectiles> ().NewAmmo (5);
						GameObject.Find ("Probes").GetComponent<Slider> ().value = 5;
						Time.timeScale = slowMo;
                        Global.state = "pause";
						PlayHinweis ();
						dataTitle.color = new Color(1f,0.36f,0.36f,0.8f);
						if(destroyed == false) {
							dataTitle.text = "YOU MISSED THE ASTEROID";
						}
						else {
							dataTitle.text = "CORE NOT COLLECTED";
						}
						destroyed = false;
					}
				}
			}

			else if (tut7 == false && Global.dataCollected >= 2) {
				if (timer == 0) {
					timer = alarm [6];
				}
				if (timer > 0) {
					timer--;
					if (timer == 0) {
						tutorial7.SetActive (true);
						showing = true;
						tut7 = true;
						timer2 = alarm2;
						GameObject.Find("Satelite").GetComponent<Rigidbody>().velocity = new Vector3(0,0,0);
						Time.timeScale = slowMo;
                        Global.state = "pause";
						PlayHinweis ();
					}
				}
			}
		}

		// This runs whatever the state is, so the delay counts down while a panel is up.
		if (timer2 > 0) {
			timer2--;
			if(timer2 == 0){
				continu.SetActive (true);
			}
		}

	}

	void Update () {
		// A press counts only while a panel is showing, time is still slowed and timer2 has
		// expired.
		if (Input.anyKeyDown && showing == true && Time.timeScale <= slowMo && timer2 == 0) {
			Time.timeScale = 1;
			showing = false;
			tutorial1.SetActive(false);
			tutorial2.SetActive(false);
			tutorial3.SetActive(false);
			tutorial4.SetActive(false);
			tutorial5.SetActive(false);
			tutorial6.SetActive(false);
			tutorial7.SetActive(false);
			continu.SetActive (false);
			Global.state = "play";
			// After the last panel, the tutorial is marked played and turned off, values are reset
			// and saved, and the Menu scene is loaded in the "shopping" state.
			if(tut7 == true) {
				Global.state = "shopping";
				Global.tutorialPlayed = true;
				Global.tutorial = false;
				GameObject.Find ("Global").GetComponent<Global>().ResetValues();
				GameObject.Find ("Global").GetComponent<Global>().SaveState();
				Application.LoadLevel ("Menu");

			}
		}
	}

	void PlayHinweis(){
		// The pitch varies slightly between 0.95 and 1.1 on each cue.
		hinweis.pitch = Random.Range (0.95f, 1.1f);
		hinweis.Play ();
	}

	/// <summary>
	/// Setting this flag moves the scan stage from its retry branch to the debris stage.
	/// </summary>
	public void Scanned(){
		scanned = true;
	}

	public void Destroyed(bool value){
		destroyed = value;
		Debug.Log ("destroyed");
	}

}
