using UnityEngine;

public class Rotate : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Random starting orientation, set once on spawn.
        transform.Rotate(Random.Range(0, 360), Random.Range(0, 360), Random.Range(0, 360));
    }

    // Update is called once per frame
    void Update()
    {

    }
}
