/*
 * Drives the mission briefing canvas used while the menu camera is in its mission state.
 * UpdateMission fills the title, story and budget texts from Global.level and earlier story
 * results; it runs at start and is also called from the main menu before the camera pans here.
 * Update then works in one of two panels that share the selection index: the description panel,
 * where up and down choose start or back, and the reset panel, where left and right choose no or
 * yes. A cancelled fourth mission allows only going back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class missionScript : MonoBehaviour 
{
	//Menu elements
	public GameObject description;
	public Text title;
	public Text story;
	public Text budgetOld;
	public Text budgetNew;
	public Text startMission;
	public Text backToMenu;
	
	public GameObject reset;
	public Text yes;
	public Text no;

	private Color off; //gray
	private Color on; //green
	/// <summary>
	/// In the description panel 0 is start and 1 is back; in the reset panel 0 is no and 1 is yes.
	/// </summary>
	private int selection; //current selection of text

	private CameraMenu cm;
	private GlobalSound gs;
	void Start () 
	{
		off = new Color(1.0f,1.0f,1.0f,0.5f);
		on = new Color(0.6f,1.0f,1.0f,0.8f);
		selection = 0;
		cm = GameObject.Find("Main Camera").GetComponent<CameraMenu>();
		gs = GameObject.Find("Global").GetComponent<GlobalSound>(); 
		UpdateMission();
	}
	
	void Update () 
	{
		//mission camera state
		if(cm.state == "mission")
		{
			//exception: Conservative party claimed it
			//not allow to start mission
			if(Global.storyEnd[2] == 3 && Global.storyEnd[1] != 2 || Global.storyEnd[0] == 0 && Global.storyEnd[1] == 0 && Global.storyEnd[2] == 0 && Global.levelLast == 3)
			{
				if(Global.level == 3)
				{
					startMission.color = new Color(1.0f,1.0f,1.0f,0.0f); //no start mission text color
					backToMenu.color = on;
					if(Input.GetKeyDown("space") || Input.GetKeyDown(KeyCode.Return))
					{
						selection = 0;
						startMission.color = on;
						backToMenu.color = off;
						gameObject.GetComponent<Canvas>().enabled = false; //hide menu
						cm.state = "wait2"; //back to shopping
						gs.PlayCameraPan(); //camera swivel sound
						gs.PlaySelect();
					}
					// Returning here skips all other input, so a cancelled mission 4 can never be
					// started and only back is reachable.
					return;
				}
			}

			if(Input.GetKeyDown("down") || Input.GetKeyDown("s"))
			{
				// Checking which panel is active keeps up and down from acting in the reset panel,
				// and left and right below from acting in the description panel.
				if(selection == 0 && description.activeSelf)
				{
					selection = 1;
					//change color
					startMission.color = off;
					backToMenu.color = on;
					gs.PlayMove();
				}
			}
			if(Input.GetKeyDown("up") || Input.GetKeyDown("w"))
			{
				if(selection == 1 && description.activeSelf)
				{
					selection = 0;
					//change color
					startMission.color = on;
					backToMenu.color = off;
					gs.PlayMove();
				}
			}
			//left and right for reset texts
			if(Input.GetKeyDown("left") || Input.GetKeyDown("a"))
			{
				if(selection == 1 && reset.activeSelf)
				{
					selection = 0;
					yes.color = off;
					no.color = on;
					gs.PlayMove();
				}
			}
			if(Input.GetKeyDown("right") || Input.GetKeyDown("d"))
			{
				if(selection == 0 && reset.activeSelf)
				{
					selection = 1;
					no.color = off;
					yes.color = on;
					gs.PlayMove();
				}
			}
			if(Input.GetKeyDown("space") || Input.GetKeyDown(KeyCode.Return))
			{
				gs.PlaySelect();
				if(description.activeSelf) //normal mode
				{
					if(selection == 0)
					{
						// The main menu opens missions only up to levelLast, so any other level
						// here is an already finished one, which leads to the replay question
						// instead.
						if(Global.levelLast == Global.level) //play current mission
						{
							// The budget table is indexed by mission, and the cast drops any
							// fractional part.
							Global.yourBudget = (int)Global.budget[Global.level]; //get budget from table
							// Levels 0 to 3 map to scenes Level_1 to Level_4; any other value
							// loads nothing.
							switch(Global.level)
							{
							case 0:
								SceneManager.LoadScene("Level_1");
								break;
							case 1:
								SceneManager.LoadScene("Level_2");
								break;
							case 2:
								SceneManager.LoadScene("Level_3");
								break;
							case 3:
								SceneManager.LoadScene("Level_4");
								break;
							}
						}
						else //finished mission: ask for reset
						{
							description.SetActive(false);
							reset.SetActive(true);
							// Selection 0 stands for no in the reset panel.
							selection = 0;
						}
					}
					else //back to menu
					{
						selection = 0;
						startMission.color = on;
						backToMenu.color = off;
						gameObject.GetComponent<Canvas>().enabled = false; //hide menu
						cm.state = "wait2"; //back to shopping
						gs.PlayCameraPan(); //camera swivel sound
					}
				}
				else //reset mode
				{
					if(selection == 0)
					{
						description.SetActive(true);
						reset.SetActive(false);
						selection = 0;
					}
					else
					{
						//restart last level
						GameObject.Find("Global").GetComponent<Global>().ResetState();
						// Yes replays the mission at Global.level, not levelLast, after
						// ResetState, using that mission's budget.
						Global.yourBudget = (int)Global.budget[Global.level]; //get budget from budget table
						switch(Global.level)
						{
						case 0:
							SceneManager.LoadScene("Level_1");
							break;
						case 1:
							SceneManager.LoadScene("Level_2");
							break;
						case 2:
							SceneManager.LoadScene("Level_3");
							break;
						case 3:
							SceneManager.LoadScene("Level_4");
							break;
						}
					}
				}
			}
		}
	}

	//information texts to missions
	public void UpdateMission()
	{
		// Each case writes all four texts, so switching levels leaves no stale text; a level
		// outside 0 to 3 leaves the texts unchanged.
		switch(Global.level)
		{
		case 0:
			story.text = "Our project will send 4 space probes to the asteroid belt. This will lead to a better understanding of the formation of our solar system and the universe.";
			budgetOld.text = "Good luck!";
			budgetNew.text = "Your budget: $" + Global.budget[0].ToString("N0") + " million";
			title.text = "MISSION 1";
			break;
		case 1:
			if(Global.storyEnd[0] == 1) //your mission was
			{
				story.text = "The government will spend more money for the medical research. They decided to save money in space exploration and have cut our budget by 20%.";
			}
			else //another mission was
			{
				story.text = "The people demanded, that the government should fund more applied science, because it's more relevant for the market. Our budget has been cut by 20%.";
			}
			//get old money
			float value1 = Global.budget[0] + Global.moneyEnd[0];
			budgetOld.text = "Original budget: $" + value1.ToString("N0") + " million"; 
			budgetNew.text = "After budget cuts: $" + Global.budget[1].ToString("N0") + " million";
			title.text = "MISSION 2";
			break;
		case 2:
			story.text = "Due to terrorist attacks the government shrank the budget of Nondefense " +
				"Research Projects. The money goes to the funds for new weapons and surveillance systems.";
			float value2 = Global.budget[1] + Global.moneyEnd[1];
			budgetOld.text = "Original budget: $" + value2.ToString("N0") + " million";
			budgetNew.text = "After budget cuts: $" + Global.budget[2].ToString("N0") + " million";
			title.text = "MISSION 3";
			break;
		case 3:
			// Branch order matters: the all-nothing case is checked first, then a protocell
			// without story 2 in mission 2 is cancelled, and only after that does a protocell earn
			// the raised budget.
			if(Global.storyEnd[0] == 0 && Global.storyEnd[1] == 0 && Global.storyEnd[2] == 0)
			{
				story.text = "Our project was cancelled, because we couldn't convince the people and the government " +
					"of the importance of our mission. For further projects we have to get a higher publicity.";
				budgetOld.text = "";
				budgetNew.text = "";
				title.text = "MISSION 4";
			}
			else if(Global.storyEnd[2] == 3 && Global.storyEnd[1] != 2) //not conservative
			{
				story.text = "The conservative party claimed, that our discovery of protocells was fake because it " +
					"doesn't fit with their believes. They cancelled our forth mission.";
				budgetOld.text = "";
				budgetNew.text = "";
				title.text = "MISSION 4";
			}
			else if(Global.storyEnd[2] == 3) //your mission was
			{
				story.text = "The discovery of the protocell gave us high publicity. The government cut funding of other nondefense research departments and increased our budget instead.";
				float value3 = Global.budget[2] + Global.moneyEnd[2];
				budgetOld.text = "Original budget: $" + value3.ToString("N0") + " million";
				budgetNew.text = "New budget: $" + Global.budget[3].ToString("N0") + " million";
				title.text = "MISSION 4";
			}
			else //bacteria or nothing
			{
				story.text = "The leading political party decreased the taxes and the government has to save money in " +
					"different parts. Our budget fell victim as well.";
				float value4 = Global.budget[2] + Global.moneyEnd[2];
				budgetOld.text = "Original budget: $" + value4.ToString("N0") + " million";
				budgetNew.text = "After budget cuts: $" + Global.budget[3].ToString("N0") + " million";
				title.text = "MISSION 4";
			}
			break;
		}
	}
}
