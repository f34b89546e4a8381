/*
 * Deactivates its object time seconds after every enable, 0.6 by default.
 */
using UnityEngine;
using System.Collections;

public class DisableAtStart : MonoBehaviour
{
    public float time = 0.6f;

    void OnEnable ()
    {
        StartCoroutine("DisableObj");
    }

    IEnumerator DisableObj()
    {
        yield return new WaitForSeconds(time);
        gameObject.SetActive(false);
    }
}
