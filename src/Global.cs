/*
 * Holds the game-wide state as static fields, seeded from the inspector values that start with an
 * underscore. It runs the state sequence from wait to play, wait2 and result, and counts the clock
 * down in 60-step seconds. It also keeps four per-level score arrays and budgets, and saves or
 * loads them with PlayerPrefs. The object survives scene loads, so the statics and its sounds
 * persist across levels.
 */
using UnityEngine;

public class Global : MonoBehaviour {

	//values of game
	public int _yourBudget;
	public int _projectiles;
	public float _fuel;
	public int _data;
	public int _secondsLeft;
	public int _countdown;
	public float _cuts;	//1=no cuts 1
	//actual game
	public static int yourBudget;
	public static int projectiles;
	public static int scanners;
	public static int data;
	public static int dataCollected;
	public static int secondsLeft;
	public static int frameCount;
	public static float fuel;
	public static string state;
	public static int countdown;
	public static float cuts;
	public static int money;
	//actual level
	public static bool tutorial;
	public static bool tutorialPlayed;
	//level stats
	public static float[] moneyEnd;
	public static int[] collectedEnd;
	public static int[] damageEnd;
	public static int[] storyEnd;
	public static int[] deaths;
	public static float[] budget;
	public static int level;
	public static int levelLast;
	//debug
	public string debug;
	
	void Awake () {
		DontDestroyOnLoad(gameObject);
	}
	void Start () {
		//game
		data=_data;	dataCollected=0;
		state="shopping";
		money=0;
		yourBudget=_yourBudget;	projectiles=_projectiles;	scanners=0;	fuel=_fuel;
		secondsLeft=_secondsLeft;	countdown=_countdown;	cuts=_cuts;
		
		//save and load
		//first time open
		if (!PlayerPrefs.HasKey("Actual Level")){
			moneyEnd=new float[4];	collectedEnd=new int[4];	damageEnd=new int[4];	storyEnd=new int[4]; deaths=new int[4];	budget=new float[4];	level=0;	levelLast=0;
			budget[0]=yourBudget;	SaveState();
		}else{
			LoadState();
		}
		Cursor.visible=false;
	}

	void FixedUpdate () {
		//end timers and states
		if (state=="wait" && countdown>0){
			countdown--;
			if (countdown==0)
				state="play";
		}
		// The clock stays still during the tutorial. Sixty fixed steps make one second.
		if (state=="play" && !tutorial){
			//time
			frameCount++;
			if (frameCount==60){
				secondsLeft--;
				frameCount=0;
			}
			//end the level
			if (secondsLeft<=-1){
				// The level ends only after zero has been shown for a full second, when the count
				// reaches -1.
				state="wait2";	countdown=_countdown;	GameObject.Find("Main Camera").GetComponent<CameraScript>().time=0;
			}
		}
		if (state=="wait2" && countdown>0){
			countdown--;
			if (countdown==0){
				state="result";
				Debug.Log(money);
			}
		}
	}
	
	void Update () {
		
	}
	///////////////////////////////////
	
	//function in pause scene
	public void ResetValues(){
		//reset values
		money=0;	dataCollected=0;	yourBudget=(int)budget[level];	projectiles=_projectiles;	scanners=0;	fuel=_fuel;
		secondsLeft=_secondsLeft;	countdown=_countdown;	cuts=_cuts;		frameCount=0;
		Time.timeScale=1;
		GetComponent<GlobalSound>().StopAll();
		Application.LoadLevel(Application.loadedLevel);
	}
	//function in result screen
	public void CalculateBudget(){
		Debug.Log(levelLast);	//budget depends on previous outcome
		if (levelLast==1){
			// The next level's budget is the previous budget plus the money earned, times cuts.
			// With 100, 20 and 0.8, that is 96.
			budget[1]=(budget[0]+moneyEnd[0])*cuts;
		
		}else if (levelLast==2){
			budget[2]=(budget[1]+moneyEnd[1])*cuts;
		
		}else if (levelLast==3){
			// With story results 2 and 3 in the second and third levels, the fourth budget is
			// divided by cuts instead.
			if (storyEnd[2]==3 && storyEnd[1]==2){
				budget[3]=(budget[2]+moneyEnd[2])/cuts;
			}else{
				budget[3]=(budget[2]+moneyEnd[2])*cuts;
			}
		}
	}
	
	//save, load, reset
	public void SaveState(){
		PlayerPrefs.SetInt("Actual Level", level);
		PlayerPrefs.SetInt("Last Level", levelLast);
		if (tutorialPlayed){
			PlayerPrefs.SetInt("Tutorial Played", 1);
		}else{
			PlayerPrefs.SetInt("Tutorial Played", 0);
		}
		PlayerPrefsX.SetFloatArray("Money End", moneyEnd);
		PlayerPrefsX.SetIntArray("Collected End", collectedEnd);
		PlayerPrefsX.SetIntArray("Damage End", damageEnd);
		PlayerPrefsX.SetIntArray("Story End", storyEnd);
		PlayerPrefsX.SetIntArray("Deaths", deaths);
		PlayerPrefsX.SetFloatArray("Missions Budget", budget);
		Debug.Log("saved");
		
	}
	public void LoadState(){
		level=PlayerPrefs.GetInt("Actual Level");
		levelLast=PlayerPrefs.GetInt("Last Level");
		if (PlayerPrefs.GetInt("Tutorial Played")==1){
			tutorialPlayed=true;
		}else{
			tutorialPlayed=false;
		}
		moneyEnd=PlayerPrefsX.GetFloatArray("Money End");
		collectedEnd=PlayerPrefsX.GetIntArray("Collected End");
		damageEnd=PlayerPrefsX.GetIntArray("Damage End");
		storyEnd=PlayerPrefsX.GetIntArray("Story End");
		deaths=PlayerPrefsX.GetIntArray("Deaths");
		budget=PlayerPrefsX.GetFloatArray("Missions Budget");
		
		Debug.Log("loaded");
		Debug.Log(PlayerPrefs.GetInt("Tutorial Played"));
		Debug.Log(PlayerPrefs.GetInt("Last Level"));
		Debug.Log(PlayerPrefsX.GetFloatArray("Money End")[0]);
	}
	public void ResetState(){
		//reset values
		for (int i=0, last=levelLast; i<last; i++){
			if (i>=level){
				moneyEnd[i]=0;	collectedEnd[i]=0;	damageEnd[i]=0;	storyEnd[i]=0;	deaths[i]=0;	levelLast=level;	//all scores except budget
			}
			if (i>level){
				budget[i]=0;
			}
		}
		Debug.Log("level 0: "+moneyEnd[0]);
		Debug.Log("level 1: "+moneyEnd[1]);
		Debug.Log("level 2: "+moneyEnd[2]);
		Debug.Log("level 3: "+moneyEnd[3]);
		SaveState();
	}
}
