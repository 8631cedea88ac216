using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Main menu with six entries: index 0 is the tutorial, 1 to 4 are missions 1 to 4, 5 is quit.
/// </summary>
public class MainMenu : MonoBehaviour 
{
	//Menu elements
	public Text tut;
	public Text mis1;
	public Text mis2;
	public Text mis3;
	public Text mis4;
	public Text quit;
	public Text info;
	/// <summary>
	/// Ranges 0..5; the highlighted Text and info text must follow it, as the key handlers switch
	/// colors from the previous neighbour.
	/// </summary>
	private int selection; //current selection of text

	private Color off; //gray
	private Color on; //green
	private CameraMenu cs;
	private GlobalSound gs;
	private string[] text; //info texts for the different missions
	
	void Start () 
	{
		selection = 0;
		off = new Color(1.0f,1.0f,1.0f,0.5f);
		on = new Color(0.6f,1.0f,1.0f,0.8f);
		cs = GameObject.Find("Main Camera").GetComponent<CameraMenu>();
		gs = GameObject.Find("Global").GetComponent<GlobalSound>(); 
		// One info text per entry except quit, which has no text and clears the info box.
		text = new string[5];
		for(int i=0;i<5;i++)
		{
			// Entry i maps to mission index i-1, so entry 1 is mission index 0 and text[4] is
			// mission index 3.
			int levelIndex = i - 1; //mission index, first option is different
			if(i == 0) //how to play
			{
				text[i] = "HOW TO PLAY";
			}
			else if(levelIndex == Global.levelLast) //mission that can be played
			{
				text[i] = "ACTUAL MISSION";

				//exception: Conservative party claimed it
				if(Global.storyEnd[2] == 3 && Global.storyEnd[1] != 2 || Global.storyEnd[0] == 0 && Global.storyEnd[1] == 0 && Global.storyEnd[2] == 0)
				{
					if(Global.levelLast == 3)
					{
						text[i] = "CANCELLED\nSelect for further informations.";
					}
				}
				// Checked last so it overrides the cancel text until the tutorial has been played.
				if(!Global.tutorialPlayed)
				{
					text[i] = "NOT AVAILABLE\nPlay the tutorial first.";
				}
			}
			else if(levelIndex > Global.levelLast) //level after last finished element
			{
				text[i] = "NOT AVAILABLE\nPlay previous missions to unlock.";
			}
			else //finished missions
			{
				// levelIndex is below Global.levelLast here, so the result arrays are read only
				// for finished missions.
				text[i] = "MISSION FINISHED\nData collected: " + Global.collectedEnd[levelIndex] + "/12"
					  + "\nBonus get: $" + Global.moneyEnd[levelIndex] + " million"
					  + "\nProbe state: ";
				// Values outside 0..2 append nothing after "Probe state: ".
				switch(Global.damageEnd[levelIndex]) //trip state
				{
					case 0:
						text[i] += "undamaged";
						break;
					case 1:
						text[i] += "damaged";
						break;
					case 2:
						text[i] += "heavily damaged";
						break;
				}
				text[i] += "\nMentionable results: ";
				// Values outside 0..4 append nothing after "Mentionable results: ".
				switch(Global.storyEnd[levelIndex]) //stories
				{
					case 0:
						text[i] += "Nothing special found.";
						break;
					case 1:
						text[i] += "Developed technology for this mission led to advantages of common products.";
						break;
					case 2:
						text[i] += "Collected data revolutionized the understanding of the universe.";
						break;
					case 3:
						text[i] += "Detected protocell helped to understand abiogenesis.";
						break;
					case 4:
						text[i] += "Discovered bacteria proved extraterrestrial life.";
						break;
				}
			}
		}
		info.text = text[selection]; //show info text
	}
	
	void Update () 
	{
		if(cs.state == "mainMenu")
		{
			if(Input.GetKeyDown("down") || Input.GetKeyDown(KeyCode.S))
			{
				// Stops at quit (5); pressing down there plays no sound.
				if(selection < 5)
				{
					selection++;
					switch(selection)
					{
					case 1:
						tut.color = off;
						mis1.color = on;
						info.text = text[selection];
						break;
					case 2:
						mis1.color = off;
						mis2.color = on;
						info.text = text[selection];
						break;
					case 3:
						mis2.color = off;
						mis3.color = on;
						info.text = text[selection];
						break;
					case 4:
						mis3.color = off;
						mis4.color = on;
						info.text = text[selection];
						break;
					case 5:
						mis4.color = off;
						quit.color = on;
						info.text = "";
						break;
					}
					gs.PlayMove(); //successful move -> sound
				}
			}
			// "up" is matched by key name, so the upward branch also accepts "w".
			if(Input.GetKeyDown("up") || Input.GetKeyDown("w"))
			{
				if (selection > 0)
				{
					selection--;
					switch(selection)
					{
					// Only the upward case 0 sets info itself; the shared assignment after the
					// switch covers every case, including leaving quit.
					case 0:
						mis1.color = off;
						tut.color = on;
						info.text = text[selection];
						break;
					case 1:
						mis2.color = off;
						mis1.color = on;
						break;
					case 2:
						mis3.color = off;
						mis2.color = on;
						break;
					case 3:
						mis4.color = off;
						mis3.color = on;
						break;
					case 4:
						quit.color = off;
						mis4.color = on;
						break;
					}
					info.text = text[selection];
					gs.PlayMove(); //successful move -> sound
				}
			}
			if(Input.GetKeyDown("space") || Input.GetKeyDown(KeyCode.Return))
			{
				//how to play with settings
				if(selection == 0)
				{
					// Tutorial setup; PausedScript restarts the tutorial with its own defaults, so
					// change both together.
					Global.state = "play";
					Global.fuel = 2080.0f;
					Global.scanners = 4;
					Global.tutorial = true;	
					gs.PlaySelect(); //successful select -> sound
					Application.LoadLevel("Tutorial");
				}
				//close game
				else if(selection == 5)
				{
					gs.PlaySelect(); //successful select -> sound
					Application.Quit();
				}
				//start mission
				else if(selection-1 <= Global.levelLast && Global.tutorialPlayed)
				{
					// Set before UpdateMission so the briefing reads the chosen mission.
					Global.level = selection-1;
					cs.state = "wait"; //start mission camera
					GameObject.Find("Mission").GetComponent<missionScript>().UpdateMission();
					gs.PlayCameraPan(); //camera sound
					gs.PlaySelect(); //successful select -> sound
				}
				//not possible yet
				else
				{
					gs.PlayNot(); //not possible select -> sound
				}	
			}
		}
		//hold backspace + b and release r => reset progress and quit
		if(Input.GetKeyUp("r") && Input.GetKey(KeyCode.Backspace) && (Input.GetKey("b")))
		{
			Global.tutorialPlayed = false;
			Global.level = 0;
			GameObject.Find("Global").GetComponent<Global>().ResetState();
			Application.Quit();
		}
	}
}
