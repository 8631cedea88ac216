using UnityEngine;
using UnityEngine.UI;

public class GameEnd : MonoBehaviour {

	/// <summary>
	/// Text target for the end screen.
	/// </summary>
	public Text text;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
