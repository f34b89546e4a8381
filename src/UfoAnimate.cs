/*
 * Drives a flying saucer the player steers. It loops a seven-frame texture animation and glides to
 * x -1.1 while entering; once DisableSuck ends that phase, it lifts while the screen is held and
 * sinks when released. Hitting anything not named Player or FinishLine swaps it for an ejected
 * Player2 body with slow motion. Reaching FinishLine records the win in PlayerPrefs, turns the
 * retry panel into a Level Complete screen and destroys the saucer. Every WaitForSeconds here runs
 * in time scaled by the timeScale values these coroutines set.
 */
using UnityEngine;
using System.Collections;

public class UfoAnimate : MonoBehaviour {

    /// <summary>
    /// TextureChange reads indices 0 to 6, so this array needs at least seven textures.
    /// </summary>
    public Texture2D[] Ufo;
    bool StartEngine;
    bool turn = true;
    /// <summary>
    /// While true, FixedUpdate only draws the saucer toward x -1.1 and ignores input; DisableSuck
    /// clears it.
    /// </summary>
    public bool enter = true;
    public bool teleportSuck;

	void Start () 
    {
        StartCoroutine("TextureChange"); 
        StartCoroutine("EnableCollider");
	}

    IEnumerator EnableCollider()
    {
        // The capsule collider is enabled only after 1.4 seconds of scaled time, which is about
        // 0.93 real seconds at a timeScale of 1.5.
        yield return new WaitForSeconds(1.4f);
        GetComponent<CapsuleCollider>().enabled = true;
    }

    IEnumerator TextureChange()
    {
        // Each pass shows the seven frames 0.05 scaled seconds apart, so one cycle takes 0.35 s,
        // about 2.9 cycles per second at timeScale 1.
        while(turn == true)
        {
            yield return new WaitForSeconds(0.05f);
            GetComponent<MeshRenderer>().material.mainTexture = Ufo[0];       

            yield return new WaitForSeconds(0.05f);
            GetComponent<MeshRenderer>().material.mainTexture = Ufo[1];       

            yield return new WaitForSeconds(0.05f);
            GetComponent<MeshRenderer>().material.mainTexture = Ufo[2];       

            yield return new WaitForSeconds(0.05f);
            GetComponent<MeshRenderer>().material.mainTexture = Ufo[3];       

            yield return new WaitForSeconds(0.05f);
            GetComponent<MeshRenderer>().material.mainTexture = Ufo[4];       

            yield return new WaitForSeconds(0.05f);
            GetComponent<MeshRenderer>().material.mainTexture = Ufo[5];       

            yield return new WaitForSeconds(0.05f);
            GetComponent<MeshRenderer>().material.mainTexture = Ufo[6];       
        }
    }

    IEnumerator DisableSuck()
    {
       Time.timeScale = 1.5f;
       yield return new WaitForSeconds(1.5f);
       // Ends the entry phase so FixedUpdate starts reading input, retags the saucer as Player and
       // stops the fade in FixedUpdate.
       enter = false;
       gameObject.tag = "Player";
       teleportSuck = false; 
       if(transform.FindChild("UfoTeleport"))
           Destroy(transform.FindChild("UfoTeleport").gameObject);
    }

    IEnumerator PlayerEject()
    {
        // These lines run as soon as the coroutine starts, so the collider is off before the next
        // physics step and reports no further hits.
        GetComponent<MeshRenderer>().enabled = false;
        GetComponent<CapsuleCollider>().enabled = false;

        Destroy(transform.FindChild("fx").gameObject);
        Destroy(transform.FindChild("Line").gameObject);
        // Replaces the object named Player with a Player2 instance flipped 180 degrees about z,
        // renamed Player so that later lookups by that name find it.
        Destroy(GameObject.Find("Player"));
        GameObject Player = Instantiate(Resources.Load("Player2") as GameObject, new Vector3(-1.1f, 1.5f, 2.0f), Quaternion.Euler(new Vector3(0, 0, 180)))as GameObject;
        Player.GetComponent<BoxCollider>().enabled = false;

        Player.GetComponent<Rigidbody>().AddForce(Vector3.zero);
        Player.GetComponent<Rigidbody>().AddForce(Vector3.up * 100);
        Player.name = "Player";        
        // The slow motion eases back in steps. Each 0.4-second wait is scaled, lasting about 0.8
        // real seconds at 0.5 and about 0.53 at 0.75, and the saucer is removed one second after
        // time returns to 1.
        Time.timeScale = 0.5f;

        yield return new WaitForSeconds(0.4f);
        Time.timeScale = 0.75f;
        Player.GetComponent<BoxCollider>().enabled = true;

        yield return new WaitForSeconds(0.4f);
        Time.timeScale = 1;
        yield return new WaitForSeconds(1f);
        Destroy(gameObject);
    }

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.name != "Player" && col.gameObject.name != "FinishLine")
        {
            Instantiate(Resources.Load("UfoEnterance") as GameObject, transform.position, transform.rotation);
            StartCoroutine("PlayerEject");
        }
        else if (col.gameObject.name == "FinishLine")
        {
            // Setting GameOver to 1 also stops the UIBars fill. The unlock count only rises:
            // LvlSelected 3 with LvlUnlocked 3 gives 4 ≥ 3, so it becomes 4, while LvlSelected 1
            // gives 2 < 3 and leaves it at 3.
            PlayerPrefs.SetInt("GameOver", 1);

            if (PlayerPrefs.GetInt("LvlSelected") + 1 >= PlayerPrefs.GetInt("LvlUnlocked"))
            {
                PlayerPrefs.SetInt("LvlUnlocked", PlayerPrefs.GetInt("LvlSelected") + 1);
            }
            
            PlayerPrefs.SetInt("RestartNext",1);

            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Crash Hit"));
            // The panel is activated before the GameObject.Find calls below because Find only
            // returns active objects.
            GameObject.Find("GUI Settings").transform.FindChild("Retry Panel").gameObject.SetActive(true);
            GameObject.Find("Retry Panel").transform.FindChild("Retry Button").transform.FindChild("Txt1").GetComponent<UnityEngine.UI.Text>().text = "Next" ;
            GameObject.Find("Retry Panel").transform.FindChild("Title").GetComponent<UnityEngine.UI.Text>().text = "Level Complete";

            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("BoostSFx"));
            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("MissionComplete"));
            
            Instantiate(Resources.Load("CrashParticles") as GameObject, transform.position, transform.rotation);
            Destroy(gameObject);
        }            
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name != "Player" && col.gameObject.name != "FinishLine")
        {
            Instantiate(Resources.Load("UfoEnterance") as GameObject, transform.position, transform.rotation);
            StartCoroutine("PlayerEject");
        }
        else if (col.gameObject.name == "FinishLine") 
        {
            PlayerPrefs.SetInt("GameOver", 1);

            if (PlayerPrefs.GetInt("LvlSelected") + 1 >= PlayerPrefs.GetInt("LvlUnlocked"))
            {
               PlayerPrefs.SetInt("LvlUnlocked", PlayerPrefs.GetInt("LvlSelected") +1);
            }
                 
            PlayerPrefs.SetInt("RestartNext",1);

            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Crash Hit"));
            GameObject.Find("GUI Settings").transform.FindChild("Retry Panel").gameObject.SetActive(true);
            GameObject.Find("Retry Panel").transform.FindChild("Retry Button").transform.FindChild("Txt1").GetComponent<UnityEngine.UI.Text>().text = "Next" ;
            GameObject.Find("Retry Panel").transform.FindChild("Title").GetComponent<UnityEngine.UI.Text>().text = "Level Complete";

            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("BoostSFx"));
            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("MissionComplete"));

            Instantiate(Resources.Load("CrashParticles") as GameObject, transform.position, transform.rotation);
            Destroy(gameObject);
        }
    }

    void FixedUpdate()
    {
        // While the flag holds, each fixed step closes deltaTime of the gap to transparent, for
        // example 2% with a 0.02 s step, until DisableSuck clears it.
        if (teleportSuck && transform.FindChild("UfoTeleport"))
        {
            transform.FindChild("UfoTeleport").GetComponent<SpriteRenderer>().color = Color.Lerp(transform.FindChild("UfoTeleport").GetComponent<SpriteRenderer>().color, new Color(0, 0, 0, 0), Time.deltaTime);
            transform.FindChild("UfoTeleport").transform.FindChild("Suck").GetComponent<ParticleSystem>().enableEmission = false;
            Destroy(GameObject.Find("Power Bar"));
            StartCoroutine("DisableSuck");
        }

        if (enter == true)
        {
            // Height and depth stay the same while x moves by 2 × deltaTime of its gap to -1.1, so
            // with a 0.02 s step x goes from 0 to -0.044.
            transform.position = Vector3.Lerp(transform.position, new Vector3(-1.1f, transform.position.y, transform.position.z), Time.deltaTime * 2);
        }
        else
        {            
            // Holding only lifts below y 2.8, and the lift aims at 2.85. Presses in the bottom sixth
            // of the screen (below 180 px at a height of 1080) are ignored, as if not held.
            if (Input.GetMouseButton(0) && transform.position.y < 2.8f && Input.mousePosition.y > Screen.height / 6)
            {
                // The first accepted press latches this so the sinking branch can take over later.
                // Lift closes 2.75 × deltaTime of the gap to 2.85: with a 0.02 s step, y 1.0 rises
                // to about 1.10.
                StartEngine = true;
                transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(95, 270, 90)), Time.deltaTime );
                transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, 2.85f, transform.position.z), Time.deltaTime * 2.75f);
            }

            else if (StartEngine)
            {
                // This branch runs on release, on presses in the bottom sixth, and whenever y has
                // reached 2.8 even while held, so the saucer dips back below that height. It tilts
                // toward 75 degrees and sinks toward y 0.25.
                transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(75, 270, 90)), Time.deltaTime * 3);
                transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, 0.25f, transform.position.z), Time.deltaTime * 1.5f);
            } 
        } 
    }
}
