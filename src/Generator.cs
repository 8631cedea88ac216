/*
 * Spawns the gameplay objects in repeating parts of partLength fixed steps, driven by the counter
 * time. Each time the counter wraps to 0, a new part begins: partId advances, a new frame for the
 * data object is drawn, and the part is checked against the special parts picked in Start. Regular
 * parts spawn one data object (a scannable asteroid with fuel, or interesting debris) plus
 * scattered debris. Special parts run one of five event kinds. Spawning happens only while
 * playing, or in the last 40 countdown steps before play, and stops once five seconds or fewer are
 * left.
 */
using UnityEngine;
using UnityEngine.UI;

public class Generator : MonoBehaviour {

	//parts
	public int partLength;
	public int parts;
	public int partsSpecial;
	//asteroids
	public float freeX;
	public float lowX;
	//data and Debris
	public Vector2 dataRegion;
	public Vector2 dataX;
	public Vector2 debrisPerRegion;
	public int interestingDebrisPerSession;
	public Vector2 specialsLevel;
	//tutorial
	private bool tutAsteroid;
	private bool tutDebris;
	//internal:
	private int dataReg;
	private int[] debrisReg;
	private int[] intDebrisPart;
	private int[] specialPart;
	private int partId;
	private bool special;
	private int specialKind;
	private int side;
	private float xPos;
	private int xPart;
	private int time;
	//objects
	public Transform asteroidScan;
	public Transform asteroid;
	public Transform fuel;
	public Transform interestingDebris;
	public Transform debris;
	public Transform largeAsteroid;
	public ParticleSystem solarFlare;
	public Text alert;
	private GameObject noise;

	void Start () {
	
		noise=GameObject.Find("GUI");
		//parts
		time=(int)dataRegion.y;	//tell it to create a new part
		//side
		side=-1;
		if (Random.Range(0, 2)==1){ side=1; }
		special=false;
		dataReg=(int)Random.Range(dataRegion.x, dataRegion.y);
		// xPart, half a part, is the step where the spacewalk and scan-lane events place their
		// main object.
		partId=0;	xPart=partLength/2;
		//create array with data asteroids and debris
		debrisReg = new int[Random.Range((int)debrisPerRegion.x, (int)debrisPerRegion.y)];
		intDebrisPart=new int[interestingDebrisPerSession];
		specialPart=new int[partsSpecial];
		//create debris array; new debris every 130 updates
		for (int i=0; i<debrisReg.Length; i++){
			debrisReg[i]=Random.Range(0, 130);
		}
		//create int debris every session 
		intDebrisPart[0]=Random.Range(1,parts/2)*2;
		do{ intDebrisPart[1]=Random.Range(1,parts/2)*2;
		}while(intDebrisPart[1] ==intDebrisPart[0]);
		do{ intDebrisPart[2]=Random.Range(1,parts/2)*2;
		}while(intDebrisPart[2] ==intDebrisPart[1] || intDebrisPart[2] ==intDebrisPart[0]);
		if (interestingDebrisPerSession>3){
			do{ intDebrisPart[3]=Random.Range(1,parts/2)*2;
			}while(intDebrisPart[3] ==intDebrisPart[2] || intDebrisPart[3] ==intDebrisPart[1] ||  intDebrisPart[3] ==intDebrisPart[0]);
		}
		//create special part every session
		specialPart[0]=Choose(5, 7, 9);
		do{ specialPart[1]=Choose(7, 9, 11);
		}while(specialPart[1] ==specialPart[0]);
		do{ specialPart[2]=Choose(9, 11, 13);
		}while(specialPart[2] ==specialPart[1] || specialPart[2] ==specialPart[0]);
		do{ specialPart[3]=Choose(11, 13, 15);
		}while(specialPart[3] ==specialPart[2] || specialPart[3] ==specialPart[1]);
		tutAsteroid=false;
		tutDebris=false;
		// Both flags must be cleared in order: the asteroid flag first (by a regular asteroid),
		// and only then can the debris step fire.
		if (Global.tutorial){
			tutAsteroid=true;
			tutDebris=true;
		}
	}
	
	void Update () {
		
		
	}

	void FixedUpdate () {
		if ((Global.state=="wait" && Global.countdown<=40) || Global.state=="play"){
			if (Global.secondsLeft > 5){
				//time
				time++;
				if (time==partLength){time=0;}
				//side and xPosition
				if (time==Mathf.FloorToInt(time/2)){
					side*=-1;		xPos=Random.Range(dataX.x, dataX.y);		
				}
				//create a new part
				if (time==0){
					partId++;
					dataReg=(int)Random.Range(dataRegion.x, dataRegion.y);	
					special=false;
					//special part or regular part
					for (int i=0; i<specialPart.Length; i++){
						if (specialPart[i]==partId){
							special=true;
							// specialsLevel is a float pair, so the float overload is used and the
							// result is truncated to an event kind from 0 to 4.
							specialKind=(int)Random.Range(specialsLevel.x, specialsLevel.y);
						}
					}
				}
				//create object
				if (!special){
					CreateData();
					CreateDebris(1f);
				}else if (specialKind==2){
					//asteroids
					if (time<90)
						CreateDebris(2f);
					// Four steps into an asteroid part, a large asteroid enters from a random
					// side, 64 units ahead, and is pushed toward the centre.
					if (time==4){
						Transform copy;
						if (Random.Range(0, 2)==0){
							copy =Instantiate(largeAsteroid, new Vector3(Random.Range(40, 64), 0, transform.position.z+64), Quaternion.identity);
							copy.GetComponent<Rigidbody>().velocity+=new Vector3(-5f, 0f, 0f);
						}else{
							copy =Instantiate(largeAsteroid, new Vector3(Random.Range(-40, -64), 0, transform.position.z+64), Quaternion.identity);
							copy.GetComponent<Rigidbody>().velocity+=new Vector3(5f, 0f, 0f);
						}
					}
				}else if (specialKind==4){
					//scan lane debris
					float regX=((dataX.y-dataX.x)/2)+dataX.x;
					regX*=side;
					//side stuff
					for (int i=0; i<6; i++){
						// Six rows, at xPart-20, -16, -12, -8, -4 and 0. Each row steps from -16
						// toward 16 in jumps of 3 to 12 units and skips any x within freeX of
						// regX.
						if (time==xPart-20+(i*4)){
							float lowPos;
							lowPos=Random.Range(-16, -13);
							do {
								if (Mathf.Abs(lowPos-regX)>freeX){
									Instantiate(debris, new Vector3(lowPos*side, 0, transform.position.z), Quaternion.identity);
								}
								lowPos+=Random.Range(3f, 12f);
							}while(lowPos<16);
						}
					}
					//scan lane
					if (time==xPart){
						Instantiate(debris, new Vector3(regX*side, 0, transform.position.z), Quaternion.identity);
					}
					CreateDebris(2f);
				}else if (specialKind==1){
					//solar flare
					CreateDebris(4f);	
				}else if (specialKind==0){
					//spacewalk
					CreateDebris(1f);
					//object in front
					if (time==xPart){
						float a=Random.Range(4, 12);
						Instantiate(asteroid, new Vector3(a*side, 0, transform.position.z), Quaternion.identity);
						Instantiate(fuel, new Vector3((a+4)*side, 0, transform.position.z), Quaternion.identity);
					}
				}else if (specialKind==3){
					//chaos drift
					//alert light
					if (time==0){
						alert.color = new Color(1, 0.35f, 0.35f, 0.8f);
						GameObject.Find("Global").GetComponent<GlobalSound>().PlayAlarm();
					}else if (time==partLength-50){
						alert.color = new Color(1, 0.35f, 0.35f, 0);
						GameObject.Find("Global").GetComponent<GlobalSound>().StopAlarm();
					}
					//solar flare
					if (time>=partLength-80 && time<=partLength){
						// Emission peaks near partLength-30 and falls off with distance, e.g. 50
						// frames away emits 10 particles; the peak frame counts as 1 away, 500.
						float dif=Mathf.Abs(time-(partLength-30));
						int amount=Mathf.FloorToInt(500/Mathf.Max(dif, 1));
						solarFlare.Emit(amount);
					}
					// The noise effect and flare sound start together with the emission window, 80
					// steps before the part ends.
					if (time==partLength-80){
						noise.GetComponent<NoiseScript>().NoiseSolarFlare();
						GameObject.Find("Global").GetComponent<GlobalSound>().PlaySolarFlare();
					}
					CreateDebris(1f);
				}
			}
		}
	}
	///////////////////////////////////
	
	void CreateData(){
		// Runs on every step but acts only on the part's drawn data frame.
		if (time==dataReg){
			bool interesting=false;
			for (int i=0; i<intDebrisPart.Length; i++){
				if (intDebrisPart[i]==partId){
					interesting=true;
				}
			}
			if (interesting){
				Instantiate(interestingDebris, new Vector3(xPos*side, 0, transform.position.z), Quaternion.identity);
				// The tutorial debris step fires once, only after a regular asteroid has cleared
				// tutAsteroid. It then sets the tutorial timer to 210 and ends the tutorial.
				if (tutDebris && !tutAsteroid){
					Debug.Log("tut4");
					GameObject.Find("GUI").GetComponent<TutorialScript>().timer=210;
					tutDebris=!tutDebris;
					Global.tutorial=false;
				}
			}else{
				Instantiate(asteroidScan, new Vector3(xPos*side, 0, transform.position.z), Quaternion.identity);
				// Fuel is placed 4 units further out than the asteroid, on the same side.
				Instantiate(fuel, new Vector3((xPos+4)*side, 0, transform.position.z), Quaternion.identity);
				tutAsteroid=false;	//the tutorial's asteroid came, so its debris step may follow
			}
		}
	}
	/// <summary>
	/// Draws a new random count of frame indices in 0 to partLength-1 on each call and spawns one
	/// debris piece for each index equal to the current step. factor scales both bounds of the
	/// count, so a higher factor means denser debris.
	/// </summary>
	void CreateDebris(float factor){
		float pr=debrisPerRegion.x*factor;
		float pd=debrisPerRegion.y*factor;
		debrisReg = new int[Random.Range((int)pr, (int)pd)];
		//create debris array
		for (int i=0; i<debrisReg.Length; i++){
			debrisReg[i]=Random.Range(0, partLength);
		}
		//create debris
		for (int i=0; i<debrisReg.Length; i++){
			if (debrisReg[i]==time){
				float p=time;
				float lowPos;
				float r=Random.Range(0, 2);
				float xpos;
				// The path to keep free bends with the part's progress: sin of progress times 180
				// degrees, times xPos+2. With partLength 200 and time 100, that is sin 90°, so the
				// path sits at xPos+2.
				xpos=p/partLength*180;		xpos*=Mathf.Deg2Rad;	xpos=Mathf.Sin(xpos)*(xPos+2);
				do {
					lowPos=Random.Range(-16, 16);
				}while(Mathf.Abs(lowPos-xpos)<freeX || (Mathf.Abs(lowPos-xpos)<lowX && r==0));
				Instantiate(debris, new Vector3(lowPos*side, 0, transform.position.z), Quaternion.identity);
			}
		}
	}
	
	/// <summary>
	/// Returns a, b or c with equal chance.
	/// </summary>
	int Choose(int a, int b, int c){
		int r=0;
		switch (Random.Range(0, 3)) {
			case 0 : 
				r=a;
			break;
			case 1 : 
				r=b;
			break;
			case 2 : 
				r=c;
			break; 
		}
		return r;
	}
}
