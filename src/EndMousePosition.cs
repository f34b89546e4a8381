/*
 * Drives the drag end point of a ball's aiming line; the ball is this object's grandparent. Until
 * a connection forms, the end point follows the pointer. When it touches another Ball, it links
 * the two, clears the spikes, stops both balls and nudges them together, and scores a point. The
 * static Connecting flag is shared with CollideCircles, which clears it again.
 */
using UnityEngine;

public class EndMousePosition : MonoBehaviour {

    public static bool Connecting = false;

    void Start()
    {
        // Statics outlive scene reloads, so the flag is reset here.
        Connecting = false;
    }

	void Update ()
    {
        if (Connecting == false)
        {
            Vector3 touchPosition = Input.mousePosition;
            touchPosition = Camera.main.ScreenToWorldPoint(touchPosition);
            touchPosition.z = 0;
            transform.position = touchPosition;

            transform.parent.parent.transform.FindChild("Line Renderer").GetComponent<LineDots>().enabled = true;
        }
        else
        {
            // While connected, both balls' line renderers draw a straight segment between the two
            // balls, updated every frame as they move.
            transform.parent.parent.transform.FindChild("Line Renderer").GetComponent<LineDots>().enabled = false;
            GameObject.Find("BallOther").transform.FindChild("Line Renderer").GetComponent<LineRenderer>().SetPosition(0, GameObject.Find("BallOther").transform.position);
            GameObject.Find("BallOther").transform.FindChild("Line Renderer").GetComponent<LineRenderer>().SetPosition(1, transform.parent.parent.position);
            transform.parent.parent.FindChild("Line Renderer").GetComponent<LineRenderer>().SetPosition(0, transform.parent.parent.position);
            transform.parent.parent.FindChild("Line Renderer").GetComponent<LineRenderer>().SetPosition(1, GameObject.Find("BallOther").transform.position);

        }
	}

    void OnTriggerEnter2D(Collider2D otherBall)
    {

        if (otherBall.transform.tag == "Ball")
        {
            PlayerPrefs.SetInt("Connecting",1);
            Connecting = true;
         
            foreach(GameObject goSpike in GameObject.FindGameObjectsWithTag("Spike"))
            {
                // Every spike is sent back down and its timed removal is started.
                goSpike.GetComponent<SpikeMove>().SpikeBackDown = true;
                goSpike.GetComponent<DestroyObjectSec>().enabled = true;
            }

            GameObject.Find("SpawnSpikes").GetComponent<SpawnSpikes>().Spawn = true;

            GetComponent<SpriteRenderer>().enabled = false;

            // The rename is how Update finds this ball again by name.
            otherBall.gameObject.name = "BallOther";
            otherBall.transform.FindChild("Line Renderer").gameObject.SetActive(false);

            // Both balls are stopped, then pushed toward each other with small forces, 0.013 and
            // 0.0122.
            otherBall.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            transform.parent.parent.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);

            Vector2 force = (otherBall.transform.position - transform.parent.parent.position).normalized;

            transform.parent.parent.gameObject.GetComponent<Rigidbody2D>().AddForce(force * 0.013f);

            Vector2 force2 = (transform.parent.parent.position - otherBall.transform.position).normalized;

            otherBall.GetComponent<Rigidbody2D>().AddForce(force2 * 0.0122f);


            otherBall.transform.FindChild("BallCollider").GetComponent<CircleCollider2D>().enabled = true;

            transform.parent.parent.FindChild("BallCollider").GetComponent<CircleCollider2D>().enabled = true;

            // Only this ball's collider keeps the BallCollider tag that CollideCircles checks for.
            otherBall.transform.FindChild("BallCollider").gameObject.tag = "Untagged";

            PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + 1);

        }


    }


}
