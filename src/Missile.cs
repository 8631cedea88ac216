using UnityEngine;

public class Missile : MonoBehaviour 
{
	/// <summary>
	/// Speed is set once in Start and not changed afterwards.
	/// </summary>
	public float acceleration; //unusued, application is smarter
	public float maxSpeed;
	public ParticleSystem explosion; //effect after impact
	private Rigidbody rb;
	void Start () 
	{
		rb = GetComponent<Rigidbody>();
		// The rotation only turns the model; velocity is set in world space on the next line.
		transform.Rotate(new Vector3(290f,90f,270f)); //needed rotation of the object
		rb.velocity = new Vector3(0.0f,0.0f,maxSpeed); //move missile to constant speed
	}
	
	void FixedUpdate () 
	{
		//delete if away from Satelite, satelite passed hover over
		if(this.transform.position.z > 200.0f)
		{
			Destroy(gameObject);
		}
	}

	//normal collision with asteroid, shield is collider
	void OnCollisionEnter(Collision col)
	{
		//impact animation and sound
		if(col.gameObject.tag == "Asteroid")
		{
			Instantiate(explosion, this.transform.position, Quaternion.Euler(new Vector3(180.0f,0.0f,0.0f)));
			GameObject.Find("GUI").GetComponent<NoiseScript>().NoiseMissile(transform);
		}
		//combination with missile not allowed
		if(col.gameObject.tag != "Missile")
		{
			Destroy(gameObject);
		}
	}
	//trigger event, because large asteroid is a trigger
	void OnTriggerEnter(Collider other)
	{
		//impact animation and sound
		if(other.tag == "LargeAsteroid")
		{
			Instantiate(explosion, this.transform.position, Quaternion.Euler(new Vector3(180.0f,0.0f,0.0f)));
			GameObject.Find("GUI").GetComponent<NoiseScript>().NoiseMissile(transform);
			Destroy(gameObject);
		}
	}
}
