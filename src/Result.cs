/*
 * Shows the end-of-mission summary once Global.state becomes "result", then handles the choice
 * between continuing and retrying. The first such frame only enables the canvas. On the next frame
 * the texts are filled in a single time, the repair cost for Satelite.damaged is taken from
 * Global.money, and a story ending is drawn at random and stored in Global.storyEnd for the
 * current level; the draw is weighted by Global.dataCollected. Up and down move the highlight.
 * Confirm either resets and reloads the current scene for a retry, or records the level's results,
 * saves and loads the next scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Result : MonoBehaviour
{
    public Canvas can;
    public Text evaluation;
    public Text moneyData;
    public Text moneyProbe;
    public Text moneyTotal;
    public Text damage;
    public Text text;
    public Text con;
    public Text retry;
    /// <summary>
    /// Repair costs in millions, subtracted from Global.money when the probe ended with damage
    /// level 1 (damaged) or 2 (heavilyDamaged).
    /// </summary>
    public int damaged;
    public int heavilyDamaged;
    /// <summary>
    /// Guards the one-time fill of the summary, so the repair cost is subtracted and the ending
    /// drawn only once even though Update keeps running while the state stays "result".
    /// </summary>
    private bool set;
    /// <summary>
    /// 0 highlights the continue text (con), 1 highlights the retry text.
    /// </summary>
    private int selection;
    private GlobalSound gs;

    // Use this for initialization
    void Start()
    {
        set = false;
        selection = 0;
        gs = GameObject.Find("Global").GetComponent<GlobalSound>();
    }

    // Update is called once per frame
    void Update()
    {
        // Enabling the canvas and filling the texts happen on separate frames, because the fill
        // sits in the else branch.
        if (!can.enabled && Global.state == "result")
        {
            can.enabled = true;
        }
        else if (Global.state == "result")
        {
            if (set == false)
            {
                set = true;
                evaluation.text = "Data collected: " + Global.dataCollected + "/" + Global.data + "\n" + "Probe: " + "\n" + "Total Bonus:";
                // Shows the money before the repair cost is taken; moneyTotal below shows it
                // afterwards.
                moneyData.text = "$" + Global.money.ToString("N0") + " million";
                // A damage value other than 0, 1 or 2 leaves the damage texts and the money
                // unchanged.
                switch (Satelite.damaged)
                {
                    case 0:
                        {
                            damage.text = "undamaged";
                            moneyProbe.text = "$-0";
                            damage.color = new Color(1f, 1f, 1f, 0.8f);
                            moneyProbe.color = new Color(1f, 1f, 1f, 0.8f);
                            break;
                        }
                    case 1:
                        {
                            damage.text = "damaged";
                            moneyProbe.text = "$-" + damaged.ToString("N0") + " million";
                            damage.color = new Color(1f, 0.5f, 0.5f, 0.8f);
                            moneyProbe.color = new Color(1f, 0.5f, 0.5f, 0.8f);
                            Global.money -= damaged;
                            break;
                        }
                    case 2:
                        {
                            damage.text = "heavily damaged";
                            moneyProbe.text = "$-" + heavilyDamaged.ToString("N0") + " million";
                            damage.color = new Color(1f, 0.5f, 0.5f, 0.8f);
                            moneyProbe.color = new Color(1f, 0.5f, 0.5f, 0.8f);
                            Global.money -= heavilyDamaged;
                            break;
                        }
                }
                moneyTotal.text = "$" + Global.money.ToString("N0") + " million";
                // Ending 0 with the plain success text is the default, and the random checks below
                // may replace both.
                Global.storyEnd[Global.level] = 0;
                text.text = "Our mission was successful. Now we can analyze the collected data from the asteroids. Hopefully our next mission will bring up even more.";
                if (Global.level == 0)
                {
                    // Random.Range with ints excludes its upper bound. With 9 data collected it
                    // yields 0 to 19, and 11 of those 20 values pass, a 55% chance. With anywhere
                    // from 18 to 28 collected, every result passes.
                    if (Random.Range(0, (29 - Global.dataCollected)) <= 10)
                    {
                        Global.storyEnd[Global.level] = 1;
                        text.text = "Our mission was more then successful! Our acquired knowledge during development of the probe led to better technologies for common products.";
                    }
                }
                else if (Global.level == 1)
                {
                    if (Random.Range(0, (29 - Global.dataCollected)) <= 10)
                    {
                        Global.storyEnd[Global.level] = 2;
                        text.text = "Our collected data helped scientists to improve the common theories about the universe in a revolutionizing way.";
                    }
                }
                else if (Global.level == 2)
                {
                    // Same draw with 25 instead of 29, so it always passes with anywhere from 14
                    // to 24 collected. On success, a coin flip between 0 and 1 picks either the
                    // protocell ending 3 or ending 1.
                    if (Random.Range(0, (25 - Global.dataCollected)) <= 10)
                    {
                        if (Random.Range(0, 2) == 0)
                        {
                            Global.storyEnd[Global.level] = 3;
                            text.text = "Incredible! We found a protocell – a preliminary stage of a living cell. This could revolutionize the theory of abiogenesis.";
                        }
                        else
                        {
                            Global.storyEnd[Global.level] = 1;
                            text.text = "Our mission was more then successful! Our acquired knowledge during development of the probe led to better technologies for common products.";
                        }
                    }
                }
                else
                {
                    // For levels from 3 on, the ending also depends on whether level 2 ended with
                    // the protocell (storyEnd[2] == 3). With the protocell, a passed draw gives
                    // ending 4 and a failed one gives ending 0; without it, both outcomes give
                    // ending 2.
                    if (Random.Range(0, (25 - Global.dataCollected)) <= 10)
                    {
                        if (Global.storyEnd[2] == 3)
                        {
                            Global.storyEnd[Global.level] = 4;
                            text.text = "We now have the proof for extraterrestrial life! Our probe found a strange bacteria on an asteroid.  We certainly will start another project for further research.";
                        }
                        else
                        {
                            Global.storyEnd[Global.level] = 2;
                            text.text = "Our project is finished. We collected tons of data and now we have to analyze it. Maybe it will change our view on the universe.";
                        }
                    }
                    else
                    {
                        if (Global.storyEnd[2] == 3)
                        {
                            Global.storyEnd[Global.level] = 0;
                            text.text = "In our fourth mission we couldn't find more evidences for other protocells. But the government increased our budget even more, so we can start another project.";
                        }
                        else
                        {
                            Global.storyEnd[Global.level] = 2;
                            text.text = "Our project is finished. We collected tons of data and now we have to analyze it. Maybe it will change our view on the universe.";
                        }
                    }
                }
            }
            // Menu navigation runs on every frame in the result state, including the frame that
            // fills the texts. The move sound plays only when the selection actually changes.
            if (Input.GetKeyDown("down") || Input.GetKeyDown(KeyCode.S))
            {
                if (selection == 0)
                {
                    selection = 1;
                    this.con.color = new Color(1f, 1f, 1f, 0.5f);
                    this.retry.color = new Color(0.6f, 1f, 1f, 0.8f);
                    gs.PlayMove();
                }
            }
            if (Input.GetKeyDown("up") || Input.GetKeyDown(KeyCode.W))
            {
                if (selection == 1)
                {
                    selection = 0;
                    this.con.color = new Color(0.6f, 1f, 1f, 0.8f);
                    this.retry.color = new Color(1f, 1f, 1f, 0.5f);
                    gs.PlayMove();
                }
            }
            if (Input.GetKeyDown("space") || Input.GetKeyDown(KeyCode.Return))
            {
                gs.PlaySelect();
                // Retry sets the state back to "shopping" and reloads the current scene without
                // storing the level's results or saving.
                if (selection == 1)
                {
                    Global.state = "shopping";
                    GameObject.Find("Global").GetComponent<Global>().ResetValues();
                    Application.LoadLevel(Application.loadedLevel);
                }
                else
                {
                    // Continue copies the level's data count, money and damage into the per-level
                    // arrays before ResetValues is called, then calculates the budget and saves
                    // the state.
                    Global.collectedEnd[Global.level] = Global.dataCollected;
                    Global.moneyEnd[Global.level] = Global.money;
                    Global.damageEnd[Global.level] = Satelite.damaged;
                    GameObject.Find("Global").GetComponent<Global>().ResetValues();
                    Global.state = "shopping";
                    // levelLast is set to one past the level just finished.
                    Global.levelLast = Global.level + 1;
                    GameObject.Find("Global").GetComponent<Global>().CalculateBudget();
                    GameObject.Find("Global").GetComponent<Global>().SaveState();
                    // After level 3 the End scene loads; any other level returns to the Menu
                    // scene.
                    if (Global.level == 3)
                    {
                        Application.LoadLevel("End");
                    }
                    else
                    {
                        Application.LoadLevel("Menu");
                    }
                }
            }
        }
    }
}
