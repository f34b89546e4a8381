/*
 * Every physics step overwrites only the Rigidbody's x velocity, so gravity and jump forces still
 * shape the y and z motion.
 */
using UnityEngine;

public class Forwardpush : MonoBehaviour {
    public float forwardMovementSpeed = 9;

    void FixedUpdate() {
        Vector3 v = GetComponent<Rigidbody>().velocity;
        v.x = forwardMovementSpeed;
        GetComponent<Rigidbody>().velocity = v;
    }
}
