/*
 * Launches a bouncing spike in one of four random diagonal directions and shifts its start point
 * to match. It plays a tap sound on every contact and destroys any object tagged "Ball" that it
 * hits. Its polygon collider is switched on only after 0.75 seconds.
 */
using UnityEngine;
using System.Collections;

public class SpikeBounce : MonoBehaviour
{
    private Rigidbody2D ballRB;
    public float Speed = 2f;
    private int position;
    private Vector2 dir;

    void Start()
    {
        ballRB = gameObject.GetComponent<Rigidbody2D>();

        // Directions 0 and 2 start lower (-0.6 to 0.8) and head up. Directions 1 and 3 start
        // higher (1.2 to 2.4) and head down. Each starts 1.5 units to the side opposite its
        // horizontal heading.
        position = Random.Range(0, 4);
        if (position == 0)
        {
            dir = new Vector2(-1, 1).normalized;
            ballRB.transform.Translate(new Vector2(1.5f, Random.Range(-0.6f, 0.8f)));
        }
        else
        if (position == 1)
        {
            dir = new Vector2(1, -1).normalized;
            ballRB.transform.Translate(new Vector2(-1.5f, Random.Range(1.2f, 2.4f)));
        }
        else
        if (position == 2)
        {
            dir = new Vector2(1, 1).normalized;
            ballRB.transform.Translate(new Vector2(-1.5f, Random.Range(-0.6f, 0.8f)));
        }
        else
        {
            dir = new Vector2(-1, -1).normalized;
            ballRB.transform.Translate(new Vector2(1.5f, Random.Range(1.2f, 2.4f)));
        }
        // Normalized direction times Speed. With Speed 2, each axis moves about 1.41 units per
        // second.
        GetComponent<Rigidbody2D>().velocity = dir * Speed;

        StartCoroutine("EnableCollider");
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("ButtonTap") as AudioClip, 0.6F);
        
        // The tap sound above has already played for any contact. A ball hit adds particles at z
        // 9, a crash sound and destruction of the ball.
        if (col.gameObject.tag == "Ball")
        {
            Instantiate(Resources.Load("CrashParticles") as GameObject, new Vector3(transform.position.x, transform.position.y, 9), transform.rotation);
            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Crash Hit") as AudioClip, 0.6F);
           Destroy(col.gameObject);
        }
    }

    IEnumerator EnableCollider()
    {
        yield return new WaitForSeconds(0.75f);
        GetComponent<PolygonCollider2D>().enabled = true;
    }
}
