using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the alpha and jitter of one noise image for a solar-flare and a delayed missile effect.
/// </summary>
public class NoiseScript : MonoBehaviour 
{
	//Noise function
	public Image noise;
	
	private float spe; //Speed of the noise
	private float str; //Strength of the noise
	private float dur; //Duration of the noise
	private int dir; //1=Step Up, -1=Step Down

	//Values for delayed
	private float speD; //Speed of the noise
	private float delD; //Delay of the noise
	private float strD; //Strength of the noise
	private float durD; //Duration of the noise
	private int dirD; //1=Step Up, -1=Step Down

	private float distance; //position z axis as percentage
	private bool delayedActive;
	private bool normalActive;

	private Vector3 startPos; //right position on spawn
	public Vector2 rangeOfChange; //how far noise point should changed, for camera shake
	
	void Start () 
	{
		delayedActive=false;
		normalActive=false;
		startPos = noise.rectTransform.localPosition;
		dir = 1;
		dirD = 1;
	}
	
	void FixedUpdate () 
	{
		if(normalActive) //runs for normal noise functions
		{
			// Each mode rises by its speed each step to its strength, holds for its duration in
			// steps, then falls to 0 and resets.
			if(noise.color.a < str && dir == 1) //Colour of noise goes from 0 to strength
			{
				noise.color = new Color(1.0f,1.0f,1.0f,noise.color.a+spe);
			}
			else if(noise.color.a >= str && dur >= 0.0f) //Wait duration
			{
				dur--;
				if(dur <= 0.0f) //Colour goes down to (almost) 0
				{
					dir = -1;
				}
			}
			else if(noise.color.a > 0.0f && dir == -1)
			{	
				noise.color = new Color(1.0f,1.0f,1.0f,noise.color.a-spe);
				if(noise.color.a <= 0.0f) //Noise is invisible again so resettable
				{
					noise.color = new Color(1.0f,1.0f,1.0f,0.0f);
					dir = 1;
					noise.rectTransform.localPosition = startPos;
					normalActive=false;
				}
			}
		}
		// Both modes write the same image color; when both run, each step applies both changes.
		if(delayedActive) //runs for meteor door (combination of delayed and normal noise)
		{
			if(delD > 0.0f) //waiting for delay of noise
			{
				delD--;
				if(delD <= 0.0f) //First value of color is value of speed
				{
					// Starts at one step of speed so the ramp-up branch takes over next step.
					noise.color = new Color(1.0f,1.0f,1.0f,speD);
				}
			}
			else if(noise.color.a < strD && dirD == 1) //Colour of noise goes from delay to strength
			{
				noise.color = new Color(1.0f,1.0f,1.0f,noise.color.a+speD);
			}
			else if(noise.color.a >= strD && durD >= 0.0f) //Wait duration
			{
				durD--;
				if(durD <= 0.0f) //Colour goes down to (almost) 0
				{
					dirD = -1;
				}
			}
			else if(noise.color.a > 0.0f && dirD == -1)
			{	
				noise.color = new Color(1.0f,1.0f,1.0f,noise.color.a-speD);
				if(noise.color.a <= 0.0f) //Noise is invisible again so resettable
				{
					noise.color = new Color(1.0f,1.0f,1.0f,0.0f);
					dirD = 1;
					noise.rectTransform.localPosition = startPos;
					delayedActive=false;
				}
			}
		}
		// Jitter is applied from the spawn position each step so offsets never add up.
		if(noise.color.a > 0.0f) //Noise goes a bit left and right
		{
			noise.rectTransform.localPosition = startPos;
			noise.rectTransform.localPosition += new Vector3
				(Random.Range(rangeOfChange.x,rangeOfChange.y),Random.Range(rangeOfChange.x,rangeOfChange.y), 0.0f);
		}
	}

	//Called from missiles script
	public void NoiseMissile(Transform other)
	{
		//percentage position of missile over satelite
		distance = Vector3.Distance(new Vector3(0.0f,0.0f,other.position.z), new Vector3(0.0f,0.0f,0.0f));
		// Scaled by 120: a hit at z 60 gives 0.5, so a delay of 20 steps and strength 0.15;
		// farther hits start later and look weaker, and from 120 on they show none.
		distance /= 120.0f;
		if (distance >= 1.0f) return;

		//percentage values of missile strength
		//noise at and far from satelite
		delD = 40.0f * distance;
		strD = 0.3f * (1.0f - distance);
		durD = 10.0f;
		dirD = 1;
		// The ramp takes about ten steps whatever the strength.
		speD = strD * 0.1f;
		delayedActive = true;
	}
	//Called from Generator
	public void NoiseSolarFlare()
	{
		normalActive=true;
		str=0.4f;
		dur=45.0f;
		spe=0.01f;
		// Starting alpha above 0 keeps the jitter active from the first step.
		noise.color = new Color(1.0f,1.0f,1.0f,spe);
	}
}
