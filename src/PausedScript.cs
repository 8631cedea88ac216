/*
 * Runs the in-game pause menu. Escape switches between the play and pause states, freezing time
 * and showing the pause panel, while the up, down and confirm keys act only while paused. A toggle
 * needs the paused flag and Global.state to agree, so Escape does nothing in other global states
 * such as shopping. Confirm resumes, reloads the active scene or returns to the Menu scene,
 * depending on the selection index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class PausedScript : MonoBehaviour 
{
	/// <summary>
	/// Index of the highlighted entry: 0 continue, 1 restart, 2 main menu. It is kept across
	/// pauses, so the highlight reopens where it was left.
	/// </summary>
	private int selection;
	private bool paused;

	//Pause menu
	public GameObject pause;
	public Text con;
	public Text res;
	public Text menu;
	private GlobalSound gs;
	void Start () 
	{
		selection = 0;
		paused = false;
		gs = GameObject.Find ("Global").GetComponent<GlobalSound> (); 
	}
	
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(Global.state == "play" && paused == false)
			{
				paused = true;	
				Global.state = "pause";
				// A time scale of 0 stops FixedUpdate and physics, but Update still runs, so this
				// script keeps reading keys while paused.
				Time.timeScale = 0;
				pause.SetActive(true);
			}
			else if(Global.state == "pause" && paused == true)
			{
				paused = false;
				Global.state = "play";
				Time.timeScale = 1;
				pause.SetActive(false);
			}
		}
		if(Input.GetKeyDown("up") || Input.GetKeyDown("w"))
		{
			if(paused)
			{
				if(selection == 1)
				{
					selection = 0;
					//change color
					con.color = new Color(0.6f,1.0f,1.0f,0.8f);
					res.color = new Color(1.0f,1.0f,1.0f,0.5f);
					gs.PlayMove();
				}
				else if(selection == 2)
				{
					selection = 1;
					//change color
					res.color = new Color(0.6f,1.0f,1.0f,0.8f);
					menu.color = new Color(1.0f,1.0f,1.0f,0.5f);
					gs.PlayMove();
				}
			}
		}
		if(Input.GetKeyDown("down") || Input.GetKeyDown("s"))
		{
			if(paused)
			{
				if(selection == 0)
				{
					selection = 1;
					//change color
					res.color = new Color(0.6f,1.0f,1.0f,0.8f);
					con.color = new Color(1.0f,1.0f,1.0f,0.5f);
					gs.PlayMove();
				}
				else if(selection == 1)
				{
					selection = 2;
					//change color
					menu.color = new Color(0.6f,1.0f,1.0f,0.8f);
					res.color = new Color(1.0f,1.0f,1.0f,0.5f);
					gs.PlayMove();
				}
			}
		}
		if(Input.GetKeyDown("space") || Input.GetKeyDown(KeyCode.Return))
		{
			if(paused)
			{
				switch (selection) //1 of 3 selections
				{
				case 0: //back
					paused = false;
					Global.state = "play";
					Time.timeScale = 1;
					pause.SetActive(false);
					break;
				case 1: //restart
					if(Global.tutorial) //restart tutorial with menu defaults
					{
						// The tutorial values are assigned after ResetValues, so they are the ones
						// the reloaded scene starts with.
						GameObject.Find("Global").GetComponent<Global>().ResetValues();
						Global.state = "play";
						Global.fuel = 2080.0f;
						Global.projectiles = 9;
						Global.tutorial = true;
					}
					else //restart default game
					{
						Global.state = "shopping";
						GameObject.Find("Global").GetComponent<Global>().ResetValues();
					}
					// Reloading by build index restarts whichever level or tutorial scene is
					// currently active.
					SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
					break;
				case 2: //main menu
					if(Global.tutorial)
					{
						Global.tutorialPlayed = true;
						Global.tutorial = false;
					}
					// ResetValues also sets the time scale back to 1 before the menu loads.
					Global.state = "shopping";
					GameObject.Find("Global").GetComponent<Global>().ResetValues();
					SceneManager.LoadScene("Menu");
					break;
				}
				gs.PlaySelect(); //only play sound if one selection was started
			}
		}
	}
}
