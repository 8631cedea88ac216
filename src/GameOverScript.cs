/*
 * Runs the game over menu. Once gameOver is true, it shows the over panel and lets up/down or W/S
 * choose between retry (selection 0) and menu (selection 1), changing the highlight colours. Space
 * or Enter then resets Global and loads a scene. While the menu is open, it also slows
 * Time.timeScale toward 0. Input still works because Update runs every frame whatever the time
 * scale.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverScript : MonoBehaviour {

	private int selection; //0-up 1-down
	public bool gameOver;
	public GameObject over;
	public Text res;
	public Text menu;

	private GlobalSound gs;

	// Use this for initialization
	void Start () {
		selection = 0;
		gameOver = false;
		gs = GameObject.Find("Global").GetComponent<GlobalSound>();
	}
	
	// Update is called once per frame
	void Update () {
		if(gameOver && !over.activeSelf ){
			over.SetActive(true);
		}

		if (Input.GetKeyDown("up") || Input.GetKeyDown(KeyCode.W)) {
			if (gameOver && selection == 1) {
				selection = 0;
				res.color = new Color(0.6f, 1f, 1f, 0.8f);
				menu.color = new Color (1f, 1f, 1f, 0.5f);
				gs.PlayMove();
			}
		}
		
		if (Input.GetKeyDown("down") || Input.GetKeyDown(KeyCode.S)) {
			if (gameOver && selection == 0) {
				selection = 1;
				menu.color = new Color(0.6f, 1f, 1f, 0.8f);
				res.color = new Color (1f, 1f, 1f, 0.5f);
				gs.PlayMove();
			}
		}
		
		if (Input.GetKeyDown("space") || Input.GetKeyDown(KeyCode.Return)) {
			if (gameOver) {
				switch (selection){
				// Retry: in tutorial mode, the values are reset and the run restarts straight in
				// play with fuel 2080, 9 projectiles and tutorial on. Otherwise it goes back to
				// shopping. In both cases the current scene is reloaded.
				case 0:
					if(Global.tutorial){
						GameObject.Find("Global").GetComponent<Global>().ResetValues();
						Global.state = "play";
						Global.fuel = 2080;
						Global.projectiles = 9;
						Global.tutorial = true;
					} else {
						Global.state = "shopping";
						GameObject.Find("Global").GetComponent<Global>().ResetValues();
					}
					Application.LoadLevel(Application.loadedLevel);
					break;
				case 1:
					// Leaving from the tutorial marks it as played and turns tutorial mode off
					// before the Menu scene loads.
					if ( Global.tutorial ){
						Global.tutorialPlayed = true;
						Global.tutorial = false;
					}
					Global.state = "shopping";
					GameObject.Find("Global").GetComponent<Global>().ResetValues();
					Application.LoadLevel("Menu");
					break;
				}
				gs.PlaySelect();
			}
		}

		if(gameOver && Time.timeScale > 0){
			// Drops by 1 per second of deltaTime. Because deltaTime shrinks along with timeScale,
			// the slowdown itself tapers off.
			Time.timeScale -= 1f * Time.deltaTime;
		}
	}
}
