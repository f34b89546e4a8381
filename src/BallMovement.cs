/*
 * Spawns a ball at one of four random offsets and launches it diagonally back across its spawn
 * point. It also shows the ball's aiming line while the player presses on it. It shares state with
 * other scripts through the PlayerPrefs keys Connecting and Connected. Both keys are cleared on
 * spawn, Connected only after a 0.13 second delay, and the line is hidden whenever Connected is 1.
 */
using UnityEngine;
using System.Collections;

public class BallMovement : MonoBehaviour {

    Rigidbody2D ballRB; // Storing the bal's RB component

    int position;

    public float Speed = 2f;

    Vector2 dir;

    private bool MouseDown;

    void Start()
    {
        PlayerPrefs.SetInt("Connecting", 0);

        StartCoroutine("DisableTrail");

        ballRB = gameObject.GetComponent<Rigidbody2D>();

        // Integer Random.Range excludes the upper bound, so position is 0 to 3. Each case pairs a
        // horizontal offset of ±1.5 with a heading whose x sign is the opposite.
        position = Random.Range(0, 4);

        if (position == 0)
        {
            dir = new Vector2(-1, 1).normalized;
            gameObject.GetComponent<Rigidbody2D>().transform.Translate(new Vector2(1.5f, Random.Range(-0.6f, 0.8f)));
        }
        else if (position == 1)
        {
            dir =  new Vector2(1, -1).normalized;
            gameObject.GetComponent<Rigidbody2D>().transform.Translate(new Vector2(-1.5f, Random.Range(1.2f, 2.4f)));
        }
        else if (position == 2)
        {
            dir = new Vector2(1, 1).normalized;
            gameObject.GetComponent<Rigidbody2D>().transform.Translate(new Vector2(-1.5f, Random.Range(-0.6f, 0.8f)));
        }
        else
        {
            dir = new Vector2(-1,-1).normalized;
            gameObject.GetComponent<Rigidbody2D>().transform.Translate(new Vector2(1.5f, Random.Range(1.2f,2.4f)));
        }

        if (PlayerPrefs.GetInt("Connecting") != 1)
        {
            // With Speed 2 the normalized diagonal gives a velocity of about (±1.41, ±1.41).
            GetComponent<Rigidbody2D>().velocity = dir* Speed;
        }

        // The circle collider is turned on only 0.4 seconds after spawn.
        StartCoroutine("EnableCollider");

    }

    IEnumerator DisableTrail()
    {
        yield return new WaitForSeconds(0.13f);
        PlayerPrefs.SetInt("Connected",0);
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("ButtonTap") as AudioClip, 0.6F);
    }

    void OnMouseDown()
    {

        MouseDown = true;
    
    }

    void Update()
    {
        // The line appears only for a press that began on this ball, and only while neither
        // Connecting nor Connected is set.
        if(Input.GetMouseButtonDown(0) && MouseDown == true && PlayerPrefs.GetInt("Connecting") == 0 && PlayerPrefs.GetInt("Connected") == 0)
        {
            transform.FindChild("Line Renderer").gameObject.SetActive(true);
        }

        if (PlayerPrefs.GetInt("Connected") == 1)
        {
            transform.FindChild("Line Renderer").gameObject.SetActive(false);
        }

        // On release the line is hidden, unless a connection is in progress.
        if (!Input.GetMouseButton(0))
        {
            MouseDown = false;

            if (gameObject.transform.FindChild("Line Renderer") != null && PlayerPrefs.GetInt("Connecting") == 0) {
                gameObject.transform.FindChild("Line Renderer").gameObject.SetActive(false);
            }
        }

    }


    IEnumerator EnableCollider()
    {
        yield return new WaitForSeconds(0.4f);
        GetComponent<CircleCollider2D>().enabled = true;

    }



}
