/*
 * Gives a portal object behaviour that depends on its GameObject name. A Portal or Portal(Clone)
 * destroys objects tagged Cubes that enter it, while Portal 1 reacts once to the Player by
 * starting LazerOff. LazerOff switches the button sprite, plays a sound and effect, disables the
 * sibling Electricity collider after 1 s and hides it 0.25 s later, while Update lowers the
 * LineWaveform end point.
 */
using UnityEngine;
using System.Collections;

public class portal : MonoBehaviour {
	
	/// <summary>
	/// Set on the first Player contact, so LazerOff starts only once and Update keeps animating
	/// from then on.
	/// </summary>
	bool pressed;
	void Start() {
		if (PlayerPrefs.GetInt ("PortalTutorial") == 0) {
						//Tutorial
						 transform.Find("Tutorial").gameObject.SetActive (true);
						PlayerPrefs.SetInt ("PortalTutorial", 1);
				}
	}

	void OnTriggerEnter(Collider col){
		if (gameObject.name == "Portal" || gameObject.name == "Portal(Clone)") {
			//Kill Pickups
			if (col.gameObject.tag == "Cubes") {
				
				Destroy (col.gameObject);
					
			}
		} else if (gameObject.name == "Portal 1") {
			//Shutdown lazer
			if (col.gameObject.name == "Player" && !pressed) {
			
					pressed = true;
					StartCoroutine("LazerOff");

			
			}
		}
	}


    void Update() {
	
	if (pressed == true) {
				Vector3 posit = transform.FindChild ("LineWaveform").transform.FindChild ("End").transform.position;
				// Each frame End moves deltaTime·3.3 of the remaining way toward y −1.35, keeping
				// x and z.
				transform.FindChild ("LineWaveform").transform.FindChild ("End").transform.position = Vector3.Lerp (posit, new Vector3 (posit.x, -1.35f, posit.z), Time.deltaTime * 3.3f);
		
		}
	

    }
   	//Shutdown Lazer
	IEnumerator LazerOff(){
			transform.FindChild("PortalBtn").gameObject.SetActive(false);
			transform.FindChild("PortalBtnON").gameObject.SetActive(true);

			GameObject.Find ("Main Camera").GetComponent<AudioSource> ().PlayOneShot (Resources.Load ("Portal") as AudioClip);
			Instantiate (Resources.Load ("ExplodeFx") as GameObject, transform.position, transform.rotation);

				yield return new WaitForSeconds(1);
					
				// The collider goes off first, so contact stops before the object itself is hidden
				// 0.25 s later.
				transform.parent.transform.FindChild("Electricity").GetComponent<BoxCollider>().enabled = false;

				yield return new WaitForSeconds(0.25f);
				
				transform.parent.transform.FindChild("Electricity").gameObject.SetActive(false);

	}
}
