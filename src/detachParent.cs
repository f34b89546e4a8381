using UnityEngine;

public class detachParent : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Unparents on start so it no longer follows its former parent.
        gameObject.transform.parent = null;
	}
}
