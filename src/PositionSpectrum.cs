/*
 * Moves this object under the "Camera" object on start, and for the object named "Spectrum" places
 * and scales it after a short delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PositionSpectrum : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        Transform cameraTransform = GameObject.Find("Camera").transform;
        gameObject.transform.parent = cameraTransform;

        if (gameObject.name == "Spectrum")
        {
            StartCoroutine("PosAfter");
        }
    }

    IEnumerator PosAfter()
    {
        // The 0.2 second wait runs before the fixed world position and scale are applied to the
        // object found by the name "Spectrum".
        yield return new WaitForSeconds(0.2f);

        Vector3 spectrumPosition = new Vector3(0, -3f, 10f);
        Vector3 spectrumScale = new Vector3(1.5f, 3f, 1f);

        Transform spectrum = GameObject.Find("Spectrum").transform;

        spectrum.transform.position = spectrumPosition;
        spectrum.transform.localScale = spectrumScale;
    }
}
