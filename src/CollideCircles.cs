/*
 * When a BallCollider-tagged collider enters, it marks the pair as connected, plays a sound and
 * shows the other ball's line end point. It then replaces this ball with a new outline and a new
 * player ball.
 */
using UnityEngine;
using System.Collections;

public class CollideCircles : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D otherBall)
    {

        if (otherBall.transform.tag == "BallCollider")
        {
            EndMousePosition.Connecting = false;
            PlayerPrefs.SetInt("Connecting", 1);
            StartCoroutine("Connected");

            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("TapCollide") as AudioClip, 0.5F);

            PlayerPrefs.SetInt("Connected", 1);
            otherBall.transform.parent.transform.FindChild("Line Renderer").transform.FindChild("EndPoint").GetComponent<SpriteRenderer>().enabled = true;

            // The spawn coroutine fires after 0.01 seconds, before this removal at 0.12, so the
            // new balls appear first.
            Destroy(transform.parent.gameObject, 0.12f);

        }

    }

    IEnumerator Connected()
    {
        yield return new WaitForSeconds(0.01f);
        Instantiate(Resources.Load("Ball Outline") as GameObject, transform.position, transform.rotation);
        Instantiate(Resources.Load("Ball Player") as GameObject, new Vector3(0, 1, 0), transform.rotation);

    }

}
