using UnityEngine;

public class Damage : MonoBehaviour {

	public MeshFilter mf;
	public Mesh[] mesh;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The index must be within the mesh array or this throws.
	/// </summary>
	public void UpdateMesh(int index){
		mf.mesh = mesh[index];
	}
}
