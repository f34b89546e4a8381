/*
 * Spins the object about its z axis from a random starting angle, at zSpeed degrees per second in
 * the negative direction.
 */
using UnityEngine;

public class AutomaticRotare : MonoBehaviour {

	public bool reverseTrigger;
	
	public float zSpeed = 150.0f;
	
	void Awake () {
		float randomAngle = Random.Range (0.0f,360.0f);
		transform.eulerAngles = new Vector3 (0.0f,0.0f,randomAngle);
	}
	
	void Update () {
		transform.Rotate (transform.rotation.x , transform.rotation.y,  - Time.deltaTime * zSpeed);
		
	}
}
