/*
 * Controls the player probe during the "play" state. Start resets the static values that other
 * scripts read, such as damaged, and looks up the fuel alert and the three attachment scripts by
 * object name. Update fires missiles and handles the release and fading of thruster sounds.
 * FixedUpdate applies horizontal thrust, spends one fuel per step and caps the speed. Collisions
 * and triggers raise the damage level, which is passed to the attachments to swap their meshes;
 * they also collect fuel and data, or call GameOver, which hides the probe and sets the state to
 * "gameover".
 */
using UnityEngine;
using UnityEngine.UI;

public class Satelite : MonoBehaviour
{
    public float thrusters_hor;
    public float thrusters_ver;
    public float maxSpeed_hor;
    public float maxSpeed_ver;
    public float fuelAdd;
    private Rigidbody rb;
    public static float vspeed;
    public static float vspeed_max;
    public static int targetsCleared;
    public static int targetsCount;
    public static bool scanned;
    /// <summary>
    /// Damage level from 0 to 2. Result reads it to charge repair costs, and Damage and the
    /// attachment scripts use it as a mesh index.
    /// </summary>
    public static int damaged;
    public Text text_time;
    public Transform missile;
    public GameObject objekt;
    public ParticleSystem leftThruster;
    public ParticleSystem rightThruster;
    public ParticleSystem damaging;
    public Slider fueSlider;
    public Slider proSlider;
    public Text dataCollected;
    public Image displayFuel;
    private Text fuelAlert;
    private DamageProjectiles ad_projectiles;
    private DamageTanks ad_tanks;
    private Scanner_Script ad_scanners;
    public AudioSource thrusterAttack;
    public AudioSource thrusterSustain;
    public AudioSource thrusterRelease;
    public AudioSource launchProjectile;
    public AudioSource beep;
    public AudioSource crash;
    /// <summary>
    /// Number of physics steps the left or right thrust has been applied. At 0 the attack clip
    /// starts and at 15 the sustain loop starts; if the key is released at 20 or more, the release
    /// clip is added.
    /// </summary>
    private int audioTimeLeft;
    private int audioTimeRight;
    private float audioVolume;
    /// <summary>
    /// Fade step, set in Start to one thirtieth of the sustain volume, so a fade lasts about 30
    /// frames.
    /// </summary>
    private float audioVolumeSubtract;
    public float audioPan;
    /// <summary>
    /// Physics step counter for the periodic beep.
    /// </summary>
    private int beepAlarm;
    private bool thrusterSustainIsPlaying;

    // Use this for initialization
    void Start()
    {
        vspeed_max = maxSpeed_ver;
        vspeed = maxSpeed_ver;
        targetsCleared = 0;
        targetsCount = 12;
        scanned = false;
        dataCollected.text = "0/" + Global.data;
        damaged = 0;
        beepAlarm = 0;
        thrusterSustainIsPlaying = false;
        rb = GetComponent<Rigidbody>();
        fuelAlert = GameObject.Find("Fuel Alert").GetComponent<Text>();
        ad_projectiles = GameObject.Find("Ad_Projectiles").GetComponent<DamageProjectiles>();
        ad_tanks = GameObject.Find("Ad_Tanks").GetComponent<DamageTanks>();
        ad_scanners = GameObject.Find("Ad_Scanners").GetComponent<Scanner_Script>();
        audioTimeLeft = 0;
        audioTimeRight = 0;
        audioVolume = thrusterSustain.volume;
        audioVolumeSubtract = audioVolume / 30;
    }

    // Update is called once per frame
    void Update()
    {
        if (Global.state == "play")
        {
            if (rb.velocity == new Vector3(0, 0, 0)) { rb.velocity = new Vector3(0.01f, 0, 0); }
            if (Input.GetKeyDown("space") && Global.projectiles > 0)
            {
                Instantiate(missile, new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z + 2), Quaternion.identity);
                Global.projectiles--;
                proSlider.value = Global.projectiles;
                // The projectile attachment is given the remaining count so its display matches.
                ad_projectiles.NewAmmo(Global.projectiles);
                GetComponent<SoundDiversity>().ChangeProjectileClip(launchProjectile);
                launchProjectile.Play();
            }
        }


        // Releasing one direction while the other is still held only restarts that side's counter,
        // so the sustain loop keeps playing for the held direction.
        if (Input.GetKeyUp("left") || Input.GetKeyUp(KeyCode.A))
        {
            if (!Input.GetKey("right") && !Input.GetKey(KeyCode.D))
            {
                SoundStopLeft();
            }
            else
            {
                audioTimeLeft = 0;
            }
        }

        if (Input.GetKeyUp("right") || Input.GetKeyUp(KeyCode.D))
        {
            if (!Input.GetKey("left") && !Input.GetKey(KeyCode.A))
            {
                SoundStopRight();
            }
            else
            {
                audioTimeRight = 0;
            }
        }

        // SoundStopLeft and SoundStopRight lower the volume once, which makes it differ from
        // audioVolume. From then on, each frame lowers it again until it reaches zero; the clip
        // then stops and the volume is restored for the next play. For example, a base volume of
        // 0.6 drops by 0.02 per frame.
        if (thrusterSustain.volume <= 0f)
        {
            thrusterSustain.Stop();
            thrusterSustain.volume = audioVolume;
        }

        if (thrusterSustain.volume != audioVolume)
        {
            thrusterSustain.volume -= audioVolumeSubtract;
        }

        // scanned is a static flag. When it is set, the data count text is refreshed here once and
        // the flag is cleared.
        if (scanned)
        {
            dataCollected.text = Global.dataCollected + "/" + Global.data;
            scanned = false;
        }
    }

    // Called in time intervals
    void FixedUpdate()
    {
        if (Global.state == "play")
        {
            if (Input.GetKey("left") || Input.GetKey(KeyCode.A))
            {
                // Thrust needs fuel. Each step with thrust costs one unit of Global.fuel and one
                // unit of the HUD slider.
                if (Global.fuel > 0)
                {
                    Vector3 velocity = rb.velocity;
                    // Force is added only while the speed is under the cap. At or beyond the cap,
                    // the velocity is set to exactly the cap with the y and z parts zeroed, and
                    // the sustain sound is stopped.
                    if (velocity.x > (-maxSpeed_hor))
                    {
                        rb.AddForce(new Vector3(-thrusters_hor, 0, 0));
                        Global.fuel--;
                        fueSlider.value -= 1;
                        this.displayFuel.color = new Color(1f, 0.5f, 0.5f, 0.5f);
                        this.rightThruster.Emit(50);
                        if (audioTimeLeft == 0)
                        {
                            GetComponent<SoundDiversity>().ChangeThrusterClip(thrusterAttack);
                            // Left thrust is panned with audioPan, right thrust with its negative.
                            thrusterAttack.panStereo = audioPan;
                            thrusterAttack.Play();
                        }
                        else if (audioTimeLeft == 15 && !thrusterSustainIsPlaying)
                        {
                            // The sustain loop starts only once, at step 15, and only if it is not
                            // already playing from the other direction.
                            thrusterSustain.panStereo = audioPan;
                            thrusterSustain.volume = audioVolume;
                            thrusterSustain.Play();
                            thrusterSustainIsPlaying = true;
                        }
                        audioTimeLeft++;
                    }
                    else
                    {
                        rb.velocity = new Vector3(-maxSpeed_hor, 0, 0);
                        if (thrusterSustainIsPlaying)
                        {
                            SoundStopLeft();
                        }
                    }
                }
            }
            if (Input.GetKey("right") || Input.GetKey(KeyCode.D))
            {
                if (Global.fuel > 0)
                {
                    if (rb.velocity.x < maxSpeed_hor)
                    {
                        rb.AddForce(new Vector3(thrusters_hor, 0, 0));
                        Global.fuel--;
                        fueSlider.value -= 1;
                        this.displayFuel.color = new Color(1f, 0.5f, 0.5f, 0.5f);
                        this.leftThruster.Emit(10);
                        if (audioTimeRight == 0)
                        {
                            GetComponent<SoundDiversity>().ChangeThrusterClip(thrusterAttack);
                            thrusterAttack.panStereo = -audioPan;
                            thrusterAttack.Play();
                        }
                        else if (audioTimeRight == 15 && !thrusterSustainIsPlaying)
                        {
                            thrusterSustain.panStereo = -audioPan;
                            thrusterSustain.volume = audioVolume;
                            thrusterSustain.Play();
                            thrusterSustainIsPlaying = true;
                        }
                        audioTimeRight++;
                    }
                    else
                    {
                        rb.velocity = new Vector3(maxSpeed_hor, 0, 0);
                        if (thrusterSustainIsPlaying)
                        {
                            SoundStopRight();
                        }
                    }
                }
            }
        }

        beepAlarm++;
        // With Unity's default fixed step of 0.02 seconds, 150 steps give a beep every 3 seconds.
        if (beepAlarm == 150)
        {
            GetComponent<SoundDiversity>().ChangeBeepClip(beep);
            beep.Play();
            beepAlarm = 0;
        }

        if (Global.fuel == 0)
        {
            // The alert is set only while its alpha is still zero, and a fuel pickup makes it
            // transparent again.
            if (this.fuelAlert.color.a == 0 && Global.state == "play")
            {
                this.fuelAlert.color = new Color(1f, 0.37f, 0.37f, 0.8f);
            }
        }
    }

    // Called after collision
    void OnCollisionEnter(Collision col)
    {
        // Particles are emitted on every collision, including those that end the game.
        damaging.Emit(40);
        // An asteroid hit, or any hit once the damage level is already 2, ends the game.
        if (col.gameObject.tag == "Asteroid" || damaged == 2)
        {
            crash.Play();
            GameOver();
        }
        else if (col.gameObject.tag == "Border")
        {
            // Adding -1.5 times the x velocity reverses and halves it, so 4 becomes -2.
            rb.velocity += new Vector3((-rb.velocity.x * 1.5f), 0, 0);
            if (damaged == 2)
            {
                crash.Play();
                GameOver();
            }
            // The new damage level is passed to Damage and to all three attachments, which index
            // their mesh arrays with it. Those arrays therefore need an entry for each level
            // reached.
            damaged++;
            damaging.Emit(40);
            crash.Play();
            GetComponent<SoundDiversity>().ChangeBackgroundClip(damaged);
            objekt.GetComponent<Damage>().UpdateMesh(damaged);
            ad_projectiles.Damaging(damaged);
            ad_tanks.Damaging(damaged);
            ad_scanners.Damaging(damaged);
        }
        else
        {
            // Any other collider counts as one hit and is destroyed.
            damaged++;
            objekt.GetComponent<Damage>().UpdateMesh(damaged);
            ad_projectiles.Damaging(damaged);
            ad_tanks.Damaging(damaged);
            ad_scanners.Damaging(damaged);
            Destroy(col.gameObject);
            crash.Play();
            GetComponent<SoundDiversity>().ChangeBackgroundClip(damaged);
        }
    }

    // Called after trigger
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Fuel")
        {
            // Adds fuelAdd to both Global.fuel and the HUD slider, keeping the two in step, since
            // thrusting decrements both.
            Global.fuel += fuelAdd;
            this.fueSlider.value += fuelAdd;
            GameObject.Find("Global").GetComponent<GlobalSound>().PlayFuel();
            this.fuelAlert.color = new Color(0f, 0f, 0f, 0f);
            Destroy(other.gameObject);
        }
        else if (other.tag == "Data")
        {
            Global.dataCollected++;
            dataCollected.text = Global.dataCollected + "/" + Global.data;
            Destroy(other.gameObject);
        }
        else if (other.tag == "LargeAsteroid")
        {
            crash.Play();
            GameOver();
        }
    }

    /// <summary>
    /// Stop logic for the left direction: starts the sustain fade, plays the release clip only
    /// after at least 20 steps of thrust, resets the counter and restores the fuel display colour.
    /// </summary>
    void SoundStopLeft()
    {
        if (thrusterSustain.isPlaying)
        {
            thrusterSustain.volume -= audioVolumeSubtract;
        }
        if (audioTimeLeft >= 20)
        {
            thrusterRelease.panStereo = audioPan;
            thrusterRelease.Play();
        }
        audioTimeLeft = 0;
        thrusterSustainIsPlaying = false;
        this.displayFuel.color = new Color(1f, 1f, 1f, 0.5f);
    }

    /// <summary>
    /// Mirrors SoundStopLeft, with the pan negated and the right counter reset.
    /// </summary>
    void SoundStopRight()
    {
        if (thrusterSustain.isPlaying)
        {
            thrusterSustain.volume -= audioVolumeSubtract;
        }
        if (audioTimeRight >= 20)
        {
            thrusterRelease.panStereo = -audioPan;
            thrusterRelease.Play();
        }
        audioTimeRight = 0;
        thrusterSustainIsPlaying = false;
        this.displayFuel.color = new Color(1f, 1f, 1f, 0.5f);
    }

    /// <summary>
    /// Hides the probe and its attachments and disables its collider, so no further collision or
    /// trigger events arrive. The "gameover" state then stops thrust and firing input.
    /// </summary>
    void GameOver()
    {
        objekt.GetComponent<MeshRenderer>().enabled = false;
        this.ad_projectiles.Invisible();
        this.ad_tanks.Invisible();
        this.ad_scanners.Invisible();
        GetComponent<Collider>().enabled = false;
        GameObject.Find("GUI").GetComponent<GameOverScript>().gameOver = true;
        Global.state = "gameover";
    }
}
