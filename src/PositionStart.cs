/*
 * Puts the object at a random height between min and max on start, keeping x and z.
 */
using System;
using UnityEngine;

public class PositionStart : MonoBehaviour
{
    public float min = 0;
    public float max = 0;

    // Use this for initialization
    void Start()
    {
        gameObject.transform.position = new Vector3(gameObject.transform.position.x, UnityEngine.Random.Range(min, max), gameObject.transform.position.z);
    }
}
