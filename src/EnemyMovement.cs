/*
 * The enemy hops on a repeating random timer and reacts to what it touches. A "Spike" hit spawns
 * the ExplodeFx prefab, plays two clips through the main camera's AudioSource and destroys the
 * enemy. A trigger with a "Cubes" or "Cubes2" object makes it jump once, twice or three times,
 * depending on that object's vertical scale. Every jump goes through Jump, so each one has the
 * same impulse.
 */
using UnityEngine;
using System.Collections;

public class EnemyMovement : MonoBehaviour {

    /// <summary>
    /// Clearing velocity first makes each jump rise the same height, whether the body was falling
    /// or already rising.
    /// </summary>
    void Jump() {
        GetComponent<Rigidbody>().velocity = Vector3.zero;
        GetComponent<Rigidbody>().AddForce(Vector3.up * 2800);
    }

    void Start() {
        // The integer overload of Random.Range excludes its maximum, so the first delay and the
        // repeat interval are each 1 or 2 seconds. The interval is fixed once per enemy.
        InvokeRepeating("Jump", Random.Range(1, 3), Random.Range(1, 3));
  
    }
    void OnCollisionEnter(Collision col) {
        if (col.gameObject.tag == "Spike") {
            Instantiate(Resources.Load("ExplodeFx") as GameObject, transform.position, transform.rotation);
            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Point 8Bit") as AudioClip);
            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Drop") as AudioClip);
            Destroy(col.gameObject);
            Destroy(gameObject);
        }
    }
    void OnTriggerEnter(Collider col) {
        if (col.gameObject.tag == "Spike") {
            Instantiate(Resources.Load("ExplodeFx") as GameObject, transform.position, transform.rotation);
            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Point 8Bit") as AudioClip);
            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Drop") as AudioClip);
            Destroy(gameObject);
            // Unlike the collision path, a spike named "Beam" survives the contact.
            if (col.gameObject.name != "Beam") {
                Destroy(col.gameObject);
            }
        }
        if (col.gameObject.tag == "Cubes" || col.gameObject.tag == "Cubes2") {
            // For example, a y scale of 0.8 gives one jump, 2.0 starts XXJump, and 3 or more
            // starts XXXJump.
            if (col.transform.localScale.y < 1.2f) {
                Jump();
            }else if (col.transform.localScale.y>1.2f && col.transform.localScale.y < 3f) {
                StartCoroutine("XXJump");
            }else {
                StartCoroutine("XXXJump");
            }

          
        }
    }

    /// <summary>
    /// Jumps twice, 0.5 seconds apart, after a 0.5 second wait. The second Jump clears the
    /// velocity, which restarts the arc.
    /// </summary>
    IEnumerator XXJump() {
        yield return new WaitForSeconds(0.5f);
        Jump();
        yield return new WaitForSeconds(0.5f);
        Jump();
      
    }

    IEnumerator XXXJump() {
        yield return new WaitForSeconds(0.2f);
        Jump();
        yield return new WaitForSeconds(0.2f);
        Jump();
        yield return new WaitForSeconds(0.25f);
        Jump();
       
    }
}
