/*
 * Spawns obstacles and platforms on timers, but only when level 0 is selected. Cubes and other
 * hazards appear every 1.5 seconds and platforms every 8.8 seconds. Each spawn picks a random
 * prefab from Resources and mostly turns on its DestroyObjectSec component. Whether the hazard
 * spawner places anything also depends on the stored "RowSpawned" and "PlatformUp" values.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

public class Spectrum : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetInt("LvlSelected") == 0)
        {
            StartInvokes();
            // Platforms start at once and repeat every 8.8 seconds. Hazards start after 0.75
            // seconds through StartInvokes.
            InvokeRepeating("InstatiateBlocks", 0.0f, 8.8f);
        }      
    }

    public void StartInvokes()
    {
        InvokeRepeating("InstatiateCube", 0.75f, 1.5f);        
    }

    public void InstatiateBlocks()
    {
        // Values 0 to 3. Two of the four values give the plain MusicCube, so it comes up about
        // half the time, and the two top variants share the rest.
        int rand = UnityEngine.Random.Range(0, 4);
        
        if(rand == 0 || rand == 1)
        {
            // The plain cube sits lower (y -2) than the top variants (y -1.25). All three spawn at
            // the same x of 27.5.
            GameObject Platform = (GameObject)Instantiate((GameObject)Resources.Load("MusicCube"), new Vector3(27.5f, -2.0f, 2), Quaternion.identity);
            Platform.GetComponent<DestroyObjectSec>().enabled = true;
        }
        else
        if (rand == 2)
        {
            GameObject Platform = (GameObject)Instantiate((GameObject)Resources.Load("MusicCubeTop2"), new Vector3(27.5f, -1.25f, 2), Quaternion.identity);
            Platform.GetComponent<DestroyObjectSec>().enabled = true;
        }
        else
        {
            GameObject Platform = (GameObject)Instantiate((GameObject)Resources.Load("MusicCubeTop"), new Vector3(27.5f, -1.25f, 2), Quaternion.identity);
            Platform.GetComponent<DestroyObjectSec>().enabled = true;
        }
    }

    public void InstatiateCube()
    {
        float[] samples = new float[256];

        AudioListener.GetSpectrumData(samples, 0, FFTWindow.Rectangular);

        // Values 0 to 8, one branch each. Values 0 and 1 always give a pyramid, and 2 gives one
        // only while "PlatformUp" is 0.
        int rand = UnityEngine.Random.Range(0, 9);

        // While "RowSpawned" is nonzero nothing spawns at all. While "PlatformUp" is nonzero,
        // rolls of 2, 4 and 6 match no branch and spawn nothing.
        if (PlayerPrefs.GetInt("LvlSelected") == 0 && PlayerPrefs.GetInt("RowSpawned") == 0)
        {
            if (rand == 0 || rand == 1 || (rand == 2 && PlayerPrefs.GetInt("PlatformUp") == 0))
            {
                // Every hazard spawns 3 units to the right of this object, at a random low height
                // or a fixed height depending on its type.
                GameObject Spike = (GameObject)Instantiate((GameObject)Resources.Load("Piramid3D"), new Vector3(transform.position.x + 3.0f, UnityEngine.Random.Range(0.15f, 0.5f), 2), Quaternion.Euler(new Vector3(0, 0, 180)));

                Spike.GetComponent<DestroyObjectSec>().enabled = true;
            }
            else
            if (rand == 3)
            {
                // The Circle3D from a roll of 3 floats higher (y 1 to 2.5) with a different
                // rotation than the one from a roll of 4.
                GameObject Meteor = (GameObject)Instantiate((GameObject)Resources.Load("Circle3D"), new Vector3(transform.position.x + 3.0f, UnityEngine.Random.Range(1f, 2.5f), 2), Quaternion.Euler(new Vector3(0, 335, 0)));
                Meteor.GetComponent<DestroyObjectSec>().enabled = true;
            }
            else
            if (rand == 4 && PlayerPrefs.GetInt("PlatformUp") == 0)
            {
                GameObject Meteor = (GameObject)Instantiate((GameObject)Resources.Load("Circle3D"), new Vector3(transform.position.x + 3.0f, UnityEngine.Random.Range(0.15f, 0.5f), 2), Quaternion.Euler(new Vector3(0, 0, 180)));
                Meteor.GetComponent<DestroyObjectSec>().enabled = true;
            }
            else
            if (rand == 5)
            {
                GameObject Lazer = (GameObject)Instantiate((GameObject)Resources.Load("Lazer"), new Vector3(transform.position.x + 3.0f, UnityEngine.Random.Range(0.15f, 0.5f), 2), Quaternion.Euler(new Vector3(0, 0, 180)));

                Lazer.GetComponent<DestroyObjectSec>().enabled = true;
            }
            else
            if (rand == 6 && PlayerPrefs.GetInt("PlatformUp") == 0)
            {

                GameObject Portal = (GameObject)Instantiate((GameObject)Resources.Load("PortalX"), new Vector3(transform.position.x + 3.0f, 2.5f, 2), Quaternion.Euler(new Vector3(0, 0, 0)));

                Portal.GetComponent<DestroyObjectSec>().enabled = true;
            }
            else
            if (rand == 7)
            {
                // The Row prefabs are the only spawns whose DestroyObjectSec is not enabled here.
                Instantiate((GameObject)Resources.Load("Row1"), new Vector3(transform.position.x + 3.0f, 2.5f, 2), Quaternion.Euler(new Vector3(0, 0, 0)));
            }
            else
            if (rand == 8)
            {
                Instantiate((GameObject)Resources.Load("Row2"), new Vector3(transform.position.x + 3.0f, 2.5f, 2), Quaternion.Euler(new Vector3(0, 0, 0)));
            }
        }
    }

    public void InstatiateEnemy()
    {
        
    }
}
