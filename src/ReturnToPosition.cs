/*
 * In the "wait2" and "result" states, each physics step moves the object at most 0.1 units toward
 * the world origin and zeroes its rigidbody velocity.
 */
using UnityEngine;

public class ReturnToPosition : MonoBehaviour
{
    private Rigidbody rb;

    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    // Called in time intervals
    void FixedUpdate()
    {
        if (Global.state == "wait2" || Global.state == "result")
        {
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(0, 0, 0), 0.1f);
            rb.velocity = new Vector3(0, 0, 0);
        }
    }
}
