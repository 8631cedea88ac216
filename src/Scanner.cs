/*
 * Pulses the scanner sprite during play. Each physics step advances time, the alpha follows a sine
 * wave over countdown steps, and a beep plays once per cycle.
 */
using UnityEngine;

public class Scanner : MonoBehaviour
{
    //in frames
    public float countdown;
    private float time;
    private float pos;
    private SpriteRenderer sr;
    public Sprite[] scanners;
    public AudioSource beeping;

    // Use this for initialization
    void Start()
    {
        sr = gameObject.GetComponent<SpriteRenderer>();
        time = 0;
        if (Global.tutorial)
        {
            // In the tutorial, the pulse starts halfway through its cycle.
            time = countdown / 2;
        }
    }

    // Func called after a fixed interval
    void FixedUpdate()
    {
        if (Global.state == "play" && !sr.enabled)
        {
            sr.enabled = true;
            // Global.scanners selects the sprite, so it must be a valid index into scanners.
            sr.sprite = scanners[Global.scanners];
        }
        else if (Global.state == "result" || Global.state == "gameover")
        {
            sr.enabled = false;
        }

        if (Global.state == "play")
        {
            time++;
            if (time >= countdown)
            {
                time = 0;
                beeping.Play();
            }
            // Maps time to an alpha between 0.1 and 0.8. With countdown 100, time 25 gives sin 90°
            // = 1 and alpha 0.8, while time 75 gives sin 270° = -1 and alpha 0.1.
            pos = time / countdown * 360;
            pos *= Mathf.Deg2Rad;
            pos = Mathf.Sin(pos);
            pos = (pos + 1) / 2;
            sr.color = new Vector4(1f, 1f, 1f, pos * 0.7f + 0.1f);
            sr.sprite = scanners[Global.scanners];
        }
        if (sr.enabled && Global.state == "wait2")
        {
            sr.enabled = false;
        }
    }
}
