/*
 * Shows the stored Diamonds count every frame, or 0 when it is unset.
 */
using UnityEngine;
using UnityEngine.UI;

public class DiamondsValue : MonoBehaviour {
	
	void Update () {
		GetComponent<Text> ().text = PlayerPrefs.GetInt ("Diamonds") + "";
	}
}
