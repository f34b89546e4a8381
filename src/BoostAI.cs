/*
 * Drives a hazard that waits until the Player is horizontally close, then launches up, down or
 * left with a trail. The direction comes from a random pick in Start, unless SetUp is true, in
 * which case the preset up, left or down flag is used. On contact it costs the player a life or
 * ends the game, or bursts into crash effects, and then destroys itself.
 */
using UnityEngine;

public class BoostAI : MonoBehaviour {

    public float Distance;

    public bool triggered;

    public bool up;
    public bool down;
    public bool left;

    public bool SetUp;

    void Start()
    {
        triggered = false;

        // Pos is 0, 1 or 2. The down case lifts the object to y 3 and leaves gravity as the
        // Rigidbody already has it.
        int Pos = Random.Range(0, 3);

        if (SetUp == false)
        {
            if (Pos == 0)
            {
                transform.rotation = Quaternion.Euler(0, 0, -90);
                GetComponent<Rigidbody>().useGravity = true;
                up = true;
            }
            else if (Pos == 1)
            {
                transform.rotation = Quaternion.Euler(0, 0, 0);
                GetComponent<Rigidbody>().useGravity = true;
                left = true;
            }
            else if (Pos == 2)
            {
                transform.rotation = Quaternion.Euler(0, 0, 90);
                transform.position = new Vector3(transform.position.x, 3, transform.position.z);
                down = true;
            }
        }
        else
        {
            if (up)
            {
                transform.rotation = Quaternion.Euler(0, 0, -90);
                GetComponent<Rigidbody>().useGravity = true;
            }
            else if (left)
            {
                transform.rotation = Quaternion.Euler(0, 0, 0);
                GetComponent<Rigidbody>().useGravity = true;
            }
            else if (down)
            {
                transform.rotation = Quaternion.Euler(0, 0, 90);
                transform.position = new Vector3(transform.position.x, 3, transform.position.z);
            }
        }
    }

    void Update()
    {
        if(GameObject.Find("Player") != null) { 
            // Only x counts: y is zeroed on both points, so Distance is the horizontal gap.
            Vector2 boost = new Vector2(transform.position.x, 0);
            Vector2 player = new Vector2(GameObject.Find("Player").transform.position.x, 0);
            Distance = Vector2.Distance(boost, player);

            // A left-moving hazard triggers from 3.8 units away, the others from 2.
            if (left)
            {
                if(Distance < 3.8f)
                {
                    triggered = true;
                }
             }else {
                if (Distance < 2f)
                {
                    triggered = true;
                }
            }
           
            
            // triggered is not reset here, so once set the force is added every frame until the
            // object is destroyed: 450 up or down, or 3000 left.
            if(triggered)
            {
               GetComponent<TrailRenderer>().enabled = true;
                if(up)
                {
                    GetComponent<Rigidbody>().AddForce(Vector3.up * 450);
                }
                if (down)
                {
                    GetComponent<Rigidbody>().AddForce(Vector3.down * 450);
                }
                if (left)
                {
                    GetComponent<Rigidbody>().AddForce(Vector3.left * 3000);
                }
            }

        }

    }

    void OnCollisionEnter(Collision col)
    {
        // A down hazard that hits the Floor leaves crash particles with their Obstacle child on
        // and spawns an EqulizerBomb at y -2, z 3 below its position, then is removed.
        if(col.gameObject.tag == "Floor" && down)
        {
            GameObject crashFX = Instantiate(Resources.Load("CrashParticles") as GameObject,
             transform.position,
            Quaternion.Euler(new Vector3(0, 0, 180))) as GameObject;

            crashFX.transform.FindChild("Obstacle").gameObject.SetActive(true);

            Instantiate(Resources.Load("EqulizerBomb") as GameObject,
            new Vector3(transform.position.x, -2, 3),
            Quaternion.Euler(new Vector3(0, 0, 0)));

            Destroy(gameObject);
        }


        if(col.gameObject.name == "Player") { 
            // At 2 lives the player loses a heart and drops to 1; otherwise
            // PlayerMovement.GameOver runs.
            if(col.gameObject.GetComponent<PlayerMovement>().Life == 2)
            {
                GameObject.Find("Heart 2").SetActive(false);
                Instantiate(Resources.Load("ExplodeFx") as GameObject, transform.position, transform.rotation);
                GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Point 8Bit") as AudioClip);
                GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Drop") as AudioClip);
                col.gameObject.GetComponent<PlayerMovement>().Life = 1;
                Destroy(gameObject);
            }
            else
            {
                col.gameObject.GetComponent<PlayerMovement>().GameOver();
                Destroy(gameObject);
            }

        }
        else if(col.gameObject.tag != "Floor")
        {
            // Any other non-Floor contact just bursts into particles. Floor contact without the
            // down flag leaves the object in place.
            Instantiate(Resources.Load("CrashParticles") as GameObject, transform.position, transform.rotation);
            Destroy(gameObject);
        }

    }


}
