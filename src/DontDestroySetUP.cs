/*
 * The first instance survives scene loads and resets Restart to 0 once. Any later copies destroy
 * themselves.
 */
using UnityEngine;

public class DontDestroySetUP : MonoBehaviour {

    private static bool created = false;

    void Awake()
    {
        if (!created)
        {
            DontDestroyOnLoad(gameObject);
            PlayerPrefs.SetInt("Restart",0);
            created = true;
        }
        else
        {
            Destroy(gameObject);

        }
    }
}
