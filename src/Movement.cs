using UnityEngine;

public class Movement : MonoBehaviour 
{
	void Start () 
	{
	}

	/// <summary>
	/// Objects scroll towards -z by the probe speed every physics step and leave below z -40.
	/// </summary>
	void FixedUpdate () 
	{
		//const movement followed by Satelite speed
		transform.position += new Vector3(0.0f,0.0f,-Satelite.vspeed);
		//destory if out of field
		if (transform.position.z < -40)
		{
			Destroy(gameObject);
		}
	}
}
