using UnityEngine;

public class AspectRatioScript : MonoBehaviour {

	private Camera cam;

	// Use this for initialization
	void Start () {
		cam = this.GetComponent<Camera>();
		Debug.Log ( Camera.main.aspect );
		// Aspect ratios up to about 16:9 (1.78 counts as wider) narrow the main camera's field of
		// view to 33.
		if (cam.aspect <= 1.7) {
			Camera.main.fieldOfView = 33;
		}
		Debug.Log ( Camera.main.fieldOfView );
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
