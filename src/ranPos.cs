/*
 * Shifts the object once on load by a random 0 to 2.5 up and −1 to 6.5 right, and sets z to 0.
 */
using UnityEngine;

public class ranPos : MonoBehaviour {

	void Awake () {
	
		transform.position = new Vector3 (transform.position.x + Random.Range (-1f, 6.5f), transform.position.y + Random.Range (0f, 2.5f),0);
	}
	

}
