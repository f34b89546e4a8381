/*
 * Spawns spikes on all four screen edges, with the same random count of one to three on each edge.
 * The first batch comes half a second after start, and each later batch comes 0.2 seconds after
 * Spawn is set. Each spike is named after its edge, and SpikeMove reads that name to choose its
 * direction of travel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnSpikes : MonoBehaviour
{
    /// <summary>
    /// Setting this true makes the next Update start one delayed spawn. Update then clears it, so
    /// each set gives exactly one batch.
    /// </summary>
    public bool Spawn = false;
    // Use this for initialization
    void Start ()
    {
        StartCoroutine("StartSpawn");
    }

    public IEnumerator StartSpawn ()
    {
        yield return new WaitForSeconds(0.5f);

        // The integer Range excludes its upper bound, so this yields 1, 2 or 3 spikes per edge.
        SpikesSpawn(UnityEngine.Random.Range(1, 4));
    }

    public IEnumerator SpawnNow()
    {
        yield return new WaitForSeconds(0.2f);

        SpikesSpawn(UnityEngine.Random.Range(1, 4));
    }

    // Update is called once per frame
    void Update ()
    {
        if(Spawn == true)
        {
            StartCoroutine("SpawnNow");
            Spawn = false;
        }
    }

    void SpikesSpawn(int SpawnUnits )
    {
        // Viewport corners turned into world points. The left and bottom points are the same
        // corner, so only their x or y is used.
        Vector3 screenRight = Camera.main.ViewportToWorldPoint(new Vector3(1, 0, 0));
        Vector3 screenLeft = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, 0));
        Vector3 screenDown = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, 0));
        Vector3 screenTop = Camera.main.ViewportToWorldPoint(new Vector3(0, 1, 0));

        for (int i = 0; i < SpawnUnits; i++)
        {
            GameObject Spike = Instantiate(Resources.Load("Spike")) as GameObject;
            // The x range is not symmetric. For example, a 1080-pixel-wide screen gives -4 to 5.4
            // world units.
            Spike.transform.position = new Vector3(UnityEngine.Random.Range(-1 * Screen.width / 270f,Screen.width / 200f), screenDown.y , 10);
            Spike.name = "SpikeDown";
        }

        for (int i = 0; i < SpawnUnits; i++)
        {
            GameObject Spike = Instantiate(Resources.Load("Spike")) as GameObject;
            Spike.transform.position = new Vector3(UnityEngine.Random.Range(-1 * Screen.width / 270f, Screen.width / 200f), screenTop.y, 10);
            // Rotations of 180, 90 and -90 turn the top, right and left spikes relative to the
            // bottom ones.
            Spike.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 180));
            Spike.name = "SpikeUp";
        }

        for (int i = 0; i < SpawnUnits; i++)
        {
            GameObject Spike = Instantiate(Resources.Load("Spike")) as GameObject;
            // The vertical range follows the same rule from screen height. For example, 1920
            // pixels gives about -7.1 to 9.6.
            Spike.transform.position = new Vector3(screenRight.x, UnityEngine.Random.Range(-1* Screen.height/270f, Screen.height / 200f), 10);
            Spike.transform.rotation = Quaternion.Euler(new Vector3(0, 0 , 90));
            Spike.name = "SpikeRight";
        }

        for (int i = 0; i < SpawnUnits; i++)
        {
            GameObject Spike = Instantiate(Resources.Load("Spike")) as GameObject;
            Spike.transform.position = new Vector3(screenLeft.x, UnityEngine.Random.Range(-1 * Screen.height / 270f, Screen.height / 200f), 10);
            Spike.transform.rotation = Quaternion.Euler(new Vector3(0, 0, -90));
            Spike.name = "SpikeLeft";
        }
    }
}
