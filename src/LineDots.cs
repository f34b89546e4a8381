/*
 * Every frame, points 0 and 1 of the LineRenderer are moved to the objects named "1" and "2".
 */
using UnityEngine;

public class LineDots : MonoBehaviour {

	void Update(){
		GetComponent<LineRenderer>().SetPosition(0, GameObject.Find("1").transform.position);
		GetComponent<LineRenderer>().SetPosition(1, GameObject.Find("2").transform.position);
	}
}
