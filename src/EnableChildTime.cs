/*
 * Activates children in sibling order, one at once and then one every time seconds (for three
 * children, at 0, 8.8 and 17.6), then stops repeating.
 */
using UnityEngine;

public class EnableChildTime : MonoBehaviour {

    private int sibling;

    public float time = 8.8f;

    void OnEnable()
    {
        sibling = 0;
        InvokeRepeating("Enable", 0.0f, time);
    }

    void Enable()
    {
        if (sibling < transform.childCount)
        {
            transform.GetChild(sibling).gameObject.SetActive(true);
            sibling = sibling + 1;
        }

        else
        {
            CancelInvoke();
        }

    }
}
