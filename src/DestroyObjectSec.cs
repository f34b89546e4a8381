/*
 * After time seconds, either deactivates the object (Disable) or destroys it. The timer starts in
 * Start, so it runs only on the first enable.
 */
using UnityEngine;
using System.Collections;

public class DestroyObjectSec : MonoBehaviour {

	public float time = 1f ;
	public bool Disable;

	void Start () {

        if (Disable)
        {
            StartCoroutine("DisableYield");
        }
        else
        {
            Destroy(gameObject, time);
        }
    }

    IEnumerator DisableYield()
    {
        yield return new WaitForSeconds(time);
        gameObject.SetActive(false);
    }
}
