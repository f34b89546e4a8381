/*
 * Slides a spike toward the edge line named in its object name for half a second, then holds it
 * there. After another half second its collider is enabled. The edge lines are read every frame
 * from the UI objects "Left", "Right", "Top" and "Down", each moved 0.1 inward. Setting
 * SpikeBackDown disables the collider and pulls the spike back 0.35 past that line. A hit from a
 * "Spike" removes this spike. A hit from a "Ball" destroys the ball and opens the retry panel.
 */
using UnityEngine;
using System.Collections;
using WindowsInput;
using UnityStandardAssets.CrossPlatformInput;

public class SpikeMove : MonoBehaviour
{
    /// <summary>
    /// When true, Update turns the collider off every frame, which overrides the later enable in
    /// StopMoving.
    /// </summary>
    public bool SpikeBackDown = false;

    public bool StartMove = false;

    // Use this for initialization
    void Start ()
    {
        StartMove = true;
        SpikeBackDown = false;

        StartCoroutine(StopMoving());
    }

    // Update is called once per frame
    void Update () {

        // Looked up each frame, so the targets follow any change in the UI layout. A missing UI
        // object makes Update throw.
        float Left = (GameObject.Find("Left").GetComponent<RectTransform>().position.x + 0.1f); 
        float Right = (GameObject.Find("Right").GetComponent<RectTransform>().position.x - 0.1f);
        float Top = (GameObject.Find("Top").GetComponent<RectTransform>().position.y - 0.1f);
        float Down = (GameObject.Find("Down").GetComponent<RectTransform>().position.y + 0.1f);

        if (gameObject.name == "SpikeDown" && StartMove)
        {
            // Lerp factor deltaTime times 2.4 covers a fraction of the remaining gap each frame
            // (about 4% at 60 frames per second), so the spike eases in and never quite arrives
            // within its half second.
            transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, Down, 10), Time.deltaTime * 2.4f);
        }

        if (gameObject.name == "SpikeUp" && StartMove)
        {
            transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, Top, 10), Time.deltaTime * 2.4f);
        }

        if (gameObject.name == "SpikeRight" && StartMove)
        {
            transform.position = Vector3.Lerp(transform.position, new Vector3(Right, transform.position.y, 10), Time.deltaTime * 2.4f);
        }

        if (gameObject.name == "SpikeLeft" && StartMove)
        {
            transform.position = Vector3.Lerp(transform.position, new Vector3(Left, transform.position.y, 10), Time.deltaTime * 2.4f);
        }
        if (SpikeBackDown == true)
        {
            GetComponent<PolygonCollider2D>().enabled = false;

            if (gameObject.name == "SpikeDown")
            {
                // The 0.35 offset points off-screen for each edge: below Down, above Top, right of
                // Right and left of Left.
                transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, Down - 0.35f, 10), Time.deltaTime * 2.4f);
            }

            if (gameObject.name == "SpikeUp")
            {
                transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, Top + 0.35f, 10), Time.deltaTime * 2.4f);
            }

            if (gameObject.name == "SpikeRight")
            {
                transform.position = Vector3.Lerp(transform.position, new Vector3(Right + 0.35f, transform.position.y, 10), Time.deltaTime * 2.4f);
            }

            if (gameObject.name == "SpikeLeft")
            {
                transform.position = Vector3.Lerp(transform.position, new Vector3(Left - 0.35f, transform.position.y, 10), Time.deltaTime * 2.4f);
            }
        }
    }

    IEnumerator StopMoving()
    {
        yield return new WaitForSeconds(0.5f);
        // Ends the slide after 0.5 seconds. The collider comes on 0.5 seconds later, so contacts
        // during the slide are not reported.
        StartMove = false;
        yield return new WaitForSeconds(0.5f);
        GetComponent<PolygonCollider2D>().enabled = true;
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Spike")
        {
            // Spikes that collide with each other are removed, so overlapping spawns do not stay
            // stacked.
            Destroy(gameObject);
        }
        if (col.gameObject.tag == "Ball")
        {
            Instantiate(Resources.Load("Ball Outline") as GameObject, transform.position, transform.rotation);

            Destroy(col.gameObject);

            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Crash Hit") as AudioClip, 0.5F);
            // A ball hit shows the Retry Panel under "GUI Settings" after leaving an outline where
            // the spike is.
            GameObject.Find("GUI Settings").transform.FindChild("Retry Panel").gameObject.SetActive(true);
        }
    }
}
