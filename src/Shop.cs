/*
 * Runs the pre-mission shop while Global.state is "shopping". Up and down choose the tools row (0)
 * or the fuel row (1). Holding right or left buys or refunds one slider step, moving its cost
 * between Global.yourBudget and the slider; a short timeout counted down in FixedUpdate sets the
 * repeat rate. The tools slider drives both ammunition and scanner tier, and both attachment
 * displays update on each change. Confirming needs at least one fuel unit; it writes the purchases
 * to Global and the HUD sliders, sets the state to "wait" and deactivates the shop.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Shop : MonoBehaviour
{
    /// <summary>
    /// Fuel per bought unit. For example, 4 units give Global.fuel 60, and the probe spends one per
    /// physics step of thrust.
    /// </summary>
    private int fueFactor = 15;
    public int proCost;
    public int fueCost;
    public Text bud;
    public Text pro;
    public Slider proSlider;
    public Text fue;
    public Slider fueSlider;
    public Text con;
    public Slider guiFueSlider;
    public Slider guiProSlider;
    public Image fueSliderColor;
    public Image proSliderColor;
    public Image fueSliderBack;
    public Image proSliderBack;
    private int selection;
    /// <summary>
    /// Physics steps left before held keys can buy or refund again; 0 means ready.
    /// </summary>
    private int timeout;
    private DamageProjectiles ad_projectiles;
    private DamageTanks ad_tanks;
    private Scanner_Script ad_scanners;
    private GlobalSound gs;

    // Use this for initialization
    void Start()
    {
        selection = 0;
        timeout = 0;
        this.pro.color = new Vector4(0.6f, 1f, 1f, 0.8f);
        pro.text = "Tools $" + proCost.ToString("N0") + " million";
        fue.text = "Fuel $" + fueCost.ToString("N0") + " million";
        ad_projectiles = GameObject.Find("Ad_Projectiles").GetComponent<DamageProjectiles>();
        ad_tanks = GameObject.Find("Ad_Tanks").GetComponent<DamageTanks>();
        ad_scanners = GameObject.Find("Ad_Scanners").GetComponent<Scanner_Script>();
        gs = GameObject.Find("Global").GetComponent<GlobalSound>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Global.state == "shopping")
        {
            if (Input.GetKeyDown("up") || Input.GetKeyDown(KeyCode.W))
            {
                if (selection == 1)
                {
                    selection = 0;
                    gs.PlayMove();
                }
                // Pressing up or down also clears the timeout, even if the selection stays the
                // same.
                this.timeout = 0;
                this.UpdateColor();
            }

            if (Input.GetKeyDown("down") || Input.GetKeyDown(KeyCode.S))
            {
                if (selection == 0)
                {
                    selection = 1;
                    gs.PlayMove();
                }
                timeout = 0;
                this.UpdateColor();
            }

            if (selection == 0 && timeout == 0)
            {
                if (Input.GetKey("right") || Input.GetKey(KeyCode.D))
                {
                    // Buying needs enough budget and room on the slider. A full slider with enough
                    // budget plays no sound.
                    if (Global.yourBudget >= proCost && proSlider.value < proSlider.maxValue)
                    {
                        Global.yourBudget -= proCost;
                        proSlider.value += 1;
                        // Tools value v gives ceil(v/2) projectiles and a scanner tier of
                        // floor(v/2), so steps alternate between ammo and scanner. For example, v
                        // = 5 gives 3 projectiles and tier 2, and v = 1 gives 1 projectile and
                        // tier 0.
                        ad_projectiles.NewAmmo((int)Mathf.Ceil(proSlider.value / 2));
                        ad_scanners.NewScanner((int)Mathf.Floor(proSlider.value / 2));
                        gs.PlayBuyPro();
                        // Sets a gap of 5 physics steps (0.1 s at the default fixed step) between
                        // tool purchases while a key is held; fuel uses 2 steps.
                        timeout = 5;
                    }
                    else if (Global.yourBudget < proCost)
                    {
                        gs.PlayBuyNot();
                    }
                }
                if (Input.GetKey("left") || Input.GetKey(KeyCode.A))
                {
                    if (proSlider.value > proSlider.minValue)
                    {
                        // Refunds have no budget check and return the full cost.
                        Global.yourBudget += proCost;
                        proSlider.value -= 1;
                        ad_projectiles.NewAmmo((int)Mathf.Ceil(proSlider.value / 2));
                        ad_scanners.NewScanner((int)Mathf.Floor(proSlider.value / 2));
                        gs.PlayBuyPro();
                        timeout = 5;
                    }
                }
            }

            if (selection == 1 && timeout == 0)
            {
                if (Input.GetKey("right") || Input.GetKey(KeyCode.D))
                {

                    if (Global.yourBudget >= fueCost && fueSlider.value < fueSlider.maxValue)
                    {
                        Global.yourBudget -= fueCost;
                        fueSlider.value += 1;
                        ad_tanks.NewTank((int)fueSlider.value);
                        gs.PlayBuyFuel();
                        timeout = 2;
                    }
                    else if (Global.yourBudget < fueCost)
                    {
                        gs.PlayBuyNot();
                    }
                }
                if (Input.GetKey("left") || Input.GetKey(KeyCode.A))
                {
                    if (fueSlider.value > fueSlider.minValue)
                    {
                        Global.yourBudget += fueCost;
                        fueSlider.value -= 1;
                        ad_tanks.NewTank((int)fueSlider.value);
                        gs.PlayBuyFuel();
                        timeout = 2;
                    }
                }
            }

            if (Input.GetKeyDown("space") || Input.GetKeyDown(KeyCode.Return))
            {
                // Continue is ignored until at least one fuel unit has been bought.
                if (fueSlider.value > 0)
                {
                    // The HUD fuel slider is scaled by fueFactor so it counts the same units as
                    // Global.fuel.
                    guiFueSlider.maxValue = fueSlider.maxValue * fueFactor;
                    guiFueSlider.value = fueSlider.value * fueFactor;
                    guiProSlider.value = Mathf.Ceil(proSlider.value / 2);
                    Global.projectiles = (int)Mathf.Ceil(proSlider.value / 2);
                    Global.fuel = fueSlider.value * fueFactor;
                    Global.scanners = (int)Mathf.Floor(proSlider.value / 2);
                    Global.state = "wait";
                    // Deactivating the object stops this shop's Update and FixedUpdate.
                    this.gameObject.SetActive(false);
                }
            }

            // The budget and hint texts refresh every frame in the shopping state.
            bud.text = "Budget: $" + Global.yourBudget.ToString("N0") + " million";
            if (fueSlider.value > 0)
            {
                con.text = "Press [space] to continue";
            }
            else
            {
                con.text = "Use the [arrow] keys to buy as much tools and fuel as possible.";
            }
        }
    }

    void FixedUpdate()
    {
        // Counts the timeout down once per physics step, so the repeat rate does not depend on
        // frame rate.
        if (timeout != 0)
        {
            timeout--;
        }
    }

    /// <summary>
    /// Highlights the selected row in cyan and dims the other; case 2 dims both rows.
    /// </summary>
    void UpdateColor()
    {
        switch (selection)
        {
            case 0:
                {
                    this.pro.color = new Color(0.6f, 1f, 1f, 0.8f);
                    this.proSliderColor.color = new Color(0.6f, 1f, 1f, 0.8f);
                    this.proSliderBack.color = new Color(0.6f, 1f, 1f, 0.25f);
                    this.fue.color = new Color(1f, 1f, 1f, 0.5f);
                    this.fueSliderColor.color = new Color(1f, 1f, 1f, 0.5f);
                    this.fueSliderBack.color = new Color(1f, 1f, 1f, 0.25f);
                    break;
                }
            case 1:
                {
                    this.pro.color = new Color(1f, 1f, 1f, 0.5f);
                    this.proSliderColor.color = new Color(1f, 1f, 1f, 0.5f);
                    this.proSliderBack.color = new Color(1f, 1f, 1f, 0.25f);
                    this.fue.color = new Color(0.6f, 1f, 1f, 0.8f);
                    this.fueSliderColor.color = new Color(0.6f, 1f, 1f, 0.8f);
                    this.fueSliderBack.color = new Color(0.6f, 1f, 1f, 0.25f);
                    break;
                }
            case 2:
                {
                    this.pro.color = new Color(1f, 1f, 1f, 0.5f);
                    this.proSliderColor.color = new Color(1f, 1f, 1f, 0.5f);
                    this.proSliderBack.color = new Color(1f, 1f, 1f, 0.25f);
                    this.fue.color = new Color(1f, 1f, 1f, 0.5f);
                    this.fueSliderColor.color = new Color(1f, 1f, 1f, 0.5f);
                    this.fueSliderBack.color = new Color(1f, 1f, 1f, 0.25f);
                    break;
                }
        }

    }
}
