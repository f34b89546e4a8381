using UnityEngine;

public class DontDestroySetUP : MonoBehaviour {

    private static bool created = false;

    private bool returnOther;

    void Awake()
    {
        // Only the first instance survives scene loads and resets Restart; later copies destroy
        // themselves.
        if (!created)
        {
            DontDestroyOnLoad(gameObject);
            PlayerPrefs.SetInt("Restart",0);
            created = true;
        }
        else
        {
            returnOther = true;
            Destroy(gameObject);

        }

        if (returnOther)
        {
            return;
        }
        }
}
