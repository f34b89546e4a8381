/*
 * Moves and scores the player in a side-scrolling neon runner: taps jump, buttons switch gravity,
 * boost forward or slam down, and collisions and triggers score cubes, spend lives or end the run.
 * Update reads input and sets state flags (boost, Drop, gravityReversed), FixedUpdate applies the
 * gravity direction, and coroutines turn timed flags such as Boostkill, DropKill and boost back
 * off. Collisions and triggers read those flags, together with PlayerPower, the stored Life count
 * and the stored "Shield" value, to choose between destroying the obstacle, spending a life or
 * calling GameOver. Score, lives, level progress and high scores are kept in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using ChartboostSDK;

public class PlayerMovement : MonoBehaviour
{
    /// <summary>
    /// Set by StartDrop and cleared by Update at the first grounded frame after it, so the crash
    /// effect plays once per slam.
    /// </summary>
    bool Drop;
    /// <summary>
    /// Lets a slam destroy a "Roboto(Clone)" on contact; stays on until DisableDropKill clears it
    /// 1.1 s after the landing.
    /// </summary>
    bool DropKill;
    /// <summary>
    /// Set true by Floor and Cubes collisions and false by Jump; Update uses it only to detect the
    /// landing of a slam.
    /// </summary>
    bool Grounded;

    /// <summary>
    /// Size of the impulse-like force for jumps and slams; velocity is zeroed first, so every jump
    /// gets the same push.
    /// </summary>
    public int force = 250;
    int ScoreLast;
    /// <summary>
    /// Jumps used since the last floor contact: 0 and 1 allow a jump, and 2 blocks jumping until a
    /// Floor collision resets it.
    /// </summary>
    int doubleJump;
    public bool boost;

    /// <summary>
    /// Refreshed from PlayerPrefs "Life" each frame only while an Eye or Life power is active, so
    /// otherwise it keeps its value.
    /// </summary>
    public int Life;

    /// <summary>
    /// True while the player falls upward; FixedUpdate, Jump and the slam checks all read it.
    /// </summary>
    bool gravityReversed;

    /// <summary>
    /// X position the player eases back to whenever it is not boosting.
    /// </summary>
    public float StartPos;

    public AudioClip EvilLaugh;

    /// <summary>
    /// Open for 1.25 s after a boost starts; during that window touching an "Electricity" obstacle
    /// destroys it instead of ending the run.
    /// </summary>
    public bool Boostkill;

    /// <summary>
    /// A root named "EyeClone(Clone)" keeps the x it spawned at as its home position; any other
    /// player returns to x = -1.1.
    /// </summary>
    void Start()
    {
        if (transform.root.name == "EyeClone(Clone)")
        {
            StartPos = transform.position.x;
        }
        else
        {
            StartPos = -1.1f;
        }
    }

    void FixedUpdate()
    {

        // Built-in gravity is off here, and a force of 2.5 times gravity's size pushes upward
        // instead; for a body of mass 1 it falls up at 2.5 g.
        if (gravityReversed)
        {
            GetComponent<Rigidbody>().AddForce(Vector3.up * Physics.gravity.magnitude * 2.5f);
            GetComponent<Rigidbody>().useGravity = false;
        }
        else
        {
            GetComponent<Rigidbody>().useGravity = true;

            // Each physics step turns the camera part of the way back to upright; with a 0.02 s
            // step t is 0.06, so each step covers 6% of the angle that is left.
            Quaternion startRotation = Camera.main.transform.rotation;

            Camera.main.transform.rotation = Quaternion.Lerp(startRotation, Quaternion.Euler(new Vector3(0, 0, 360)), Time.deltaTime*3);

        }
    }
    // Update is called once per frame
    void Update()
    {

        // Only while these powers are active does the stored life count override the field.
        if (PlayerPower.Eye || PlayerPower.Life)
        {

            Life = PlayerPrefs.GetInt("Life");

        }

        if (Input.GetMouseButtonDown(0) && Camera.main.gameObject.GetComponent<gamemanager>().GameStarted)
        {

            // Screen y counts from the bottom, so taps in the lowest band are ignored; on a 1920
            // px high screen only taps above about 549 px jump.
            if (Input.mousePosition.y > Screen.height / 3.5f)
            {
                Jump();
            }
        }

        if (CFInput.GetButtonDown("GravitySwitch"))
        {
            gravity();
        }

        // A boost costs 0.4 of the power bar and needs more than that to start: a bar at 0.9
        // allows two boosts (0.9 to 0.5 to 0.1).
        if (CFInput.GetButtonDown("Boost") && !boost && GameObject.Find("Power Bar").GetComponent<Image>().fillAmount > 0.4f)
        {
            boost = true;
            StartCoroutine("boostKillElectricity");
            // The clone boosts without spending the shared bar.
            if (transform.root.name != "EyeClone(Clone)")
            {
                GameObject.Find("Power Bar").GetComponent<Image>().fillAmount = GameObject.Find("Power Bar").GetComponent<Image>().fillAmount - 0.4f;
            }
        }

        if (boost)
        {
            // The target is always 5 units ahead of the current position, so each frame moves 10 ×
            // deltaTime units, about 0.17 at 60 fps. Each boosting frame also starts another
            // BoostStart, so boost clears 0.3 s after it is set.
            this.transform.position = Vector3.Lerp(this.transform.position, new Vector3(this.transform.position.x + 5f, this.transform.position.y, this.transform.position.z), 2f * Time.deltaTime);
            StartCoroutine("BoostStart");

        }
        else
        {
            // Out of a boost, the player eases back toward StartPos, covering a deltaTime fraction
            // of the gap each frame.
            this.transform.position = Vector3.Lerp(this.transform.position, new Vector3(StartPos, this.transform.position.y, this.transform.position.z), Time.deltaTime);
        }

        if (CFInput.GetButtonDown("Drop"))
        {
            // A slam needs a vertical speed above 2 in either direction, so it only works in
            // mid-air and not while standing still.
            if (GetComponent<Rigidbody>().velocity.y < -2 || GetComponent<Rigidbody>().velocity.y > 2)
            {
                if (!gravityReversed)
				{
                    StartDrop();
				}
            }
        }

        // First grounded frame after a slam: the crash effect plays, DropKill gets its 1.1 s
        // grace, and Drop is cleared so this runs once.
        if (Drop && Grounded)
        {
            Instantiate(Resources.Load("CrashParticles") as GameObject, this.transform.position, this.transform.rotation);

            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("DropKill") as AudioClip);
            StartCoroutine("DisableDropKill");
            Drop = false;
        }

    }

    /// <summary>
    /// Started with the boost; opens the Boostkill window that OnTriggerEnter checks for
    /// "Electricity" obstacles.
    /// </summary>
    IEnumerator boostKillElectricity()
    {
        Boostkill = true;
        yield return new WaitForSeconds(1.25f);
        Boostkill = false;
    }

    /// <summary>
    /// The indicator is chosen from the state before the toggle: normal gravity shows "GravityUp",
    /// reversed shows "GravityDown".
    /// </summary>
    public void gravity()
    {
        StartCoroutine("GravityTime");
        if (gravityReversed)
        {
            GameObject.Find("Stuff").transform.FindChild("GravityDown").gameObject.SetActive(true);

        }
        else
        {
            GameObject.Find("Stuff").transform.FindChild("GravityUp").gameObject.SetActive(true);
        }
        
        gravityReversed = !gravityReversed;

    }


    /// <summary>
    /// Ends a boost 0.3 s (scaled time) after it starts.
    /// </summary>
    IEnumerator BoostStart()
    {
        yield return new WaitForSeconds(0.3f);
        boost = false;
    }

    /// <summary>
    /// Slow-motion ramp after a gravity switch. Waits run in scaled time, so the real durations are
    /// 0.33, 0.5, 0.15, 0.125 and 0.21 s, about 1.3 s in all. The "GravitySwitch" preference stays
    /// 1 only for the first three steps.
    /// </summary>
    IEnumerator GravityTime()
    {
        PlayerPrefs.SetInt("GravitySwitch", 1);
        Time.timeScale = 0.6f;
        yield return new WaitForSeconds(0.2f);
        Time.timeScale = 0.4f;
        yield return new WaitForSeconds(0.2f);
        Time.timeScale = 0.65f;
        yield return new WaitForSeconds(0.1f);
        PlayerPrefs.SetInt("GravitySwitch", 0);
        Time.timeScale = 0.8f;
        yield return new WaitForSeconds(0.1f);
        Time.timeScale = 0.95f;
        yield return new WaitForSeconds(0.2f);
        Time.timeScale = 1;
    }

    /// <summary>
    /// Up to two jumps per floor contact. The push goes down while gravity is reversed and up
    /// otherwise, and velocity is zeroed first so a falling player still gets the full height.
    /// </summary>
    public void Jump()
    {
        if (gravityReversed)
        {
            if (doubleJump == 0)
            {

                Grounded = false;
                GetComponent<Rigidbody>().velocity = Vector3.zero;
                GetComponent<Rigidbody>().AddForce(Vector3.down * force);
                GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Jump") as AudioClip, 0.4f);

                doubleJump = 1;
            }
            else if (doubleJump == 1)
            {

                Grounded = false;
                GetComponent<Rigidbody>().velocity = Vector3.zero;
                GetComponent<Rigidbody>().AddForce(Vector3.down * force);
                GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Jump") as AudioClip, 0.4f);
                doubleJump = 2;
            }
        }
        else
        {
            if (doubleJump == 0)
            {

                Grounded = false;
                GetComponent<Rigidbody>().velocity = Vector3.zero;
                GetComponent<Rigidbody>().AddForce(Vector3.up * force);
                GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Jump") as AudioClip, 0.4f);

                doubleJump = 1;
            }
            else if (doubleJump == 1)
            {

                Grounded = false;
                GetComponent<Rigidbody>().velocity = Vector3.zero;
                GetComponent<Rigidbody>().AddForce(Vector3.up * force);
                GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Jump") as AudioClip, 0.4f);
                doubleJump = 2;
            }
        }
    }

    /// <summary>
    /// A slam zeroes velocity and pushes down; it works only under normal gravity and while moving
    /// vertically, and arms both Drop and DropKill.
    /// </summary>
    public void StartDrop()
    {

        if (GetComponent<Rigidbody>().velocity.y != 0 && !gravityReversed)
        {

            GetComponent<Rigidbody>().velocity = Vector3.zero;
            GetComponent<Rigidbody>().AddForce(Vector3.down * force);
            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Fall") as AudioClip);
            Drop = true;
            DropKill = true;
        }
    }

    void OnCollisionEnter(Collision col)
    {
        // Entering the UFO hides the player, removes its tag and collider, and disables this
        // script, which stops Update and FixedUpdate; the UFO's own script takes over.
        if (col.gameObject.name == "UFO Plane")
        {
            Instantiate(Resources.Load("UfoEnterance") as GameObject, transform.position, transform.rotation);
            col.gameObject.GetComponent<UfoAnimate>().teleportSuck = true;
            col.gameObject.GetComponent<UfoAnimate>().enter = false;
			gameObject.tag = "Untagged";
            this.GetComponent<MeshRenderer>().enabled = false;
            this.GetComponent<BoxCollider>().enabled = false;
            this.enabled = false;
        }

        // Touching a floor ends airtime and restores both jumps.
        if (col.gameObject.tag == "Floor")
        {
            Grounded = true;
            doubleJump = 0;
            // The tag check repeats the outer one, so only the name filter matters: every floor
            // except a "MusicCube(Clone)" lights up, plays a tap and vibrates.
            if (col.gameObject.tag == "Floor" && col.gameObject.name != "MusicCube(Clone)")
            {
                col.gameObject.GetComponent<ObstacleCube>().TurnOn();
                GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Tap") as AudioClip);

                VibrationManager.Vibrate(3);
            }
        }

        // Landing on a scoring cube adds a point to the stored score, recolors the cube, marks it
        // Triggered, and counts as grounded.
        if (col.gameObject.tag == "Cubes")
        {
            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("ButtonTap") as AudioClip);
            PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + 1);
            col.gameObject.GetComponent<MeshRenderer>().material = Resources.Load("neonPurp") as Material;

            col.gameObject.GetComponent<ObstacleCube>().Triggered = true;
            Grounded = true;

			// The outline is placed 0.1 below the object named "Player", found by name rather than
			// taken from this transform.
			Instantiate (Resources.Load ("CubeOutline") as GameObject, new Vector3 (GameObject.Find ("Player").transform.position.x, GameObject.Find ("Player").transform.position.y - 0.1f, GameObject.Find ("Player").transform.position.z) , this.transform.rotation);
        }

        if (col.gameObject.tag == "Cubes2")
        {
            // With the Eye power, a hit costs a life by destroying this player object and writing
            // Life - 1; at Life 1 it is GameOver. A Life outside 1 to 6 has no effect.
            if (PlayerPower.Eye)
            {
                // A slammed robot is destroyed and costs nothing.
                if (col.gameObject.name == "Roboto(Clone)")
                {
                    if (DropKill)
                    {
                        Instantiate(Resources.Load("ExplodeFx") as GameObject, transform.position, transform.rotation);
                        Destroy(col.gameObject);
                    }
                    else
                    {
                        if (Life == 1)
                        {
                            GameOver();
                        }
                        else if (Life == 2)
                        {
                            PlayerPrefs.SetInt("Life", 1);

                            Instantiate(Resources.Load("CrashParticles") as GameObject, gameObject.transform.position, gameObject.transform.rotation);

                            Destroy(gameObject);

                        }
                        else if (Life == 3)
                        {
                            PlayerPrefs.SetInt("Life", 2);

                            Instantiate(Resources.Load("CrashParticles") as GameObject, gameObject.transform.position, gameObject.transform.rotation);

                            Destroy(gameObject);
                        }
                        else if (Life == 4)
                        {
                            PlayerPrefs.SetInt("Life", 3);
                            Instantiate(Resources.Load("CrashParticles") as GameObject, gameObject.transform.position, gameObject.transform.rotation);

                            Destroy(gameObject);

                        }
                        else if (Life == 5)
                        {
                            PlayerPrefs.SetInt("Life", 4);
                            Instantiate(Resources.Load("CrashParticles") as GameObject, gameObject.transform.position, gameObject.transform.rotation);

                            Destroy(gameObject);
                        }
                        else if (Life == 6)
                        {
                            PlayerPrefs.SetInt("Life", 5);
                            Instantiate(Resources.Load("CrashParticles") as GameObject, gameObject.transform.position, gameObject.transform.rotation);

                            Destroy(gameObject);
                        }
                    }
                }
                else
                {
                    if (Life == 1)
                    {
                        GameOver();
                    }
                    else if (Life == 2)
                    {
                        PlayerPrefs.SetInt("Life", 1);

                        Instantiate(Resources.Load("CrashParticles") as GameObject, gameObject.transform.position, gameObject.transform.rotation);

                        Destroy(gameObject);

                    }
                    else if (Life == 3)
                    {
                        PlayerPrefs.SetInt("Life", 2);

                        Instantiate(Resources.Load("CrashParticles") as GameObject, gameObject.transform.position, gameObject.transform.rotation);

                        Destroy(gameObject);
                    }
                    else if (Life == 4)
                    {
                        PlayerPrefs.SetInt("Life", 3);
                        Instantiate(Resources.Load("CrashParticles") as GameObject, gameObject.transform.position, gameObject.transform.rotation);

                        Destroy(gameObject);

                    }
                    else if (Life == 5)
                    {
                        PlayerPrefs.SetInt("Life", 4);
                        Instantiate(Resources.Load("CrashParticles") as GameObject, gameObject.transform.position, gameObject.transform.rotation);

                        Destroy(gameObject);
                    }
                    else if (Life == 6)
                    {
                        PlayerPrefs.SetInt("Life", 5);
                        Instantiate(Resources.Load("CrashParticles") as GameObject, gameObject.transform.position, gameObject.transform.rotation);

                        Destroy(gameObject);
                    }
                }
            }
            else
            {
                // Without the Eye power, a robot is destroyed by a shield or a slam. Otherwise
                // Life 2 spends the extra life, keeping the player and hiding power-bar child "2",
                // and any other Life ends the run.
                if (col.gameObject.name == "Roboto(Clone)")
                {
                    if (PlayerPrefs.GetInt("Shield") == 1)
                    {
                        Instantiate(Resources.Load("ExplodeFx") as GameObject, transform.position, transform.rotation);
                        Destroy(col.gameObject);
                    }
                    else if (DropKill)
                    {
                        Instantiate(Resources.Load("ExplodeFx") as GameObject, transform.position, transform.rotation);
                        Destroy(col.gameObject);
                    }
                    else if (Life == 2)
                    {
                        GameObject.Find("Power Bar").transform.FindChild("2").gameObject.SetActive(false);
                        Instantiate(Resources.Load("ExplodeFx") as GameObject, transform.position, transform.rotation);
                        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Point 8Bit") as AudioClip);
                        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Drop") as AudioClip);

                        Destroy(col.gameObject);
                        PlayerPrefs.SetInt("Life", 1 );
                        Life = 1;
                    }
                    else
                    {
                        GameOver();
                    }

                }
                else
                {
                    // For other "Cubes2" objects the shield only helps when the collider's root is
                    // not tagged Floor.
                    if (PlayerPrefs.GetInt("Shield") == 1)
                    {
                        if (col.transform.root.tag != "Floor")
                        {
                            Instantiate(Resources.Load("ExplodeFx") as GameObject, transform.position, transform.rotation);
                            Destroy(col.gameObject);
                        }
                        else
                        {
                            GameOver();
                        }
                    }
                    else
                    {
                        GameOver();
                    }
                }
            }
        }

    }

    /// <summary>
    /// Grace period after a slam lands, during which robots touched are still destroyed.
    /// </summary>
    IEnumerator DisableDropKill()
    {
        yield return new WaitForSeconds(1.1f);
        DropKill = false;
    }

    void OnTriggerEnter(Collider col)
    {

        // The teleport beam launches the player upward with gravity off and this script disabled;
        // the force scales with frame time, about 500 at 60 fps.
        if (col.gameObject.name == "UfoTeleport")
        {
            this.enabled = false;
            this.GetComponent<Rigidbody>().useGravity = false;
            this.GetComponent<Rigidbody>().velocity = Vector3.zero;
            this.GetComponent<Rigidbody>().AddForce(Vector3.up * 3000 * Time.deltaTime * 10f);
        }

        if (col.gameObject.tag == "Obstacle")
        {
            // With the Eye power, obstacles follow the same life ladder as "Cubes2" collisions.
            if (PlayerPower.Eye)
            {
                if (Life == 1)
                {
                    GameOver();
                }
                else if (Life == 2)
                {


                    PlayerPrefs.SetInt("Life", 1);

                    Instantiate(Resources.Load("CrashParticles") as GameObject, gameObject.transform.position, gameObject.transform.rotation);

                    Destroy(gameObject);

                }
                else if (Life == 3)
                {
                    PlayerPrefs.SetInt("Life", 2);

                    Instantiate(Resources.Load("CrashParticles") as GameObject, gameObject.transform.position, gameObject.transform.rotation);

                    Destroy(gameObject);
                }
                else if (Life == 4)
                {
                    PlayerPrefs.SetInt("Life", 3);
                    Instantiate(Resources.Load("CrashParticles") as GameObject, gameObject.transform.position, gameObject.transform.rotation);

                    Destroy(gameObject);

                }
                else if (Life == 5)
                {
                    PlayerPrefs.SetInt("Life", 4);
                    Instantiate(Resources.Load("CrashParticles") as GameObject, gameObject.transform.position, gameObject.transform.rotation);

                    Destroy(gameObject);
                }
                else if (Life == 6)
                {
                    PlayerPrefs.SetInt("Life", 5);
                    Instantiate(Resources.Load("CrashParticles") as GameObject, gameObject.transform.position, gameObject.transform.rotation);

                    Destroy(gameObject);
                }

            }
            else
            {

                if (col.gameObject.name != "Floor / Celling")
                {

                    // Life 2 is checked before the shield, so a spare life is spent even when a
                    // shield is active; the player loses it, is nudged up and keeps running.
                    if (Life == 2)
                    {
                        GameObject.Find("Power Bar").transform.FindChild("2").gameObject.SetActive(false);
                        Instantiate(Resources.Load("ExplodeFx") as GameObject, transform.position, transform.rotation);
                        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Point 8Bit") as AudioClip);
                        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Drop") as AudioClip);
                        PlayerPrefs.SetInt("Life", 1);
                        Life = 1;
                        GetComponent<Rigidbody>().AddForce(Vector3.up * 100);
                    }
                    else if (col.gameObject.transform.parent.root.tag != "Floor")
                    {
                        if (PlayerPrefs.GetInt("Shield") == 1)
                        {
                            Instantiate(Resources.Load("ExplodeFx") as GameObject, transform.position, transform.rotation);
                            Destroy(col.gameObject);
                        }
                        else
                        {
                            if (col.gameObject.name == "Electricity")
                            {

                                // A boost within the last 1.25 s destroys electricity instead of
                                // dying.
                                if(Boostkill){
                                    Destroy(col.gameObject);
                                }
                                else{
                                    GameOver();
									}
							}
							else
							{
								GameOver();
							}

                        }
                    }
                    else
                    {
                        GameOver();
                    }
                }
                else
                {
                    // For the obstacle named "Floor / Celling" only a shield helps.
                    if (PlayerPrefs.GetInt("Shield") == 1)
                    {
                        Instantiate(Resources.Load("ExplodeFx") as GameObject, transform.position, transform.rotation);
                        Destroy(col.gameObject);
                    }
                    else
                    {
                        GameOver();
                    }

                }
            }

        }

        // Passing through a cube or floor trigger disables its "Obstacle" child, scores a point
        // and marks it Triggered.
        if (col.gameObject.tag == "Cubes" || col.gameObject.tag == "Floor")
        {
            col.gameObject.transform.FindChild("Obstacle").gameObject.SetActive(false); 

            Instantiate(Resources.Load("CircleParticles") as GameObject, col.transform.position, transform.rotation);
            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Enter1") as AudioClip);

            PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + 1);


            col.gameObject.GetComponent<MeshRenderer>().material = Resources.Load("neonPurp") as Material;

            col.gameObject.GetComponent<ObstacleCube>().Triggered = true;
        }

        if (col.gameObject.name == "FinishLine")
        {
            PlayerPrefs.SetInt("GameOver", 1);

            // The unlocked level only moves up: with level 3 selected, an unlocked value of 3 or 4
            // becomes 4, while 6 stays 6.
            if (PlayerPrefs.GetInt("LvlSelected") + 1 >= PlayerPrefs.GetInt("LvlUnlocked"))
            {
                PlayerPrefs.SetInt("LvlUnlocked", PlayerPrefs.GetInt("LvlSelected") + 1);
            }

            // Flags the next restart to load the following level, and the retry panel is relabeled
            // "Next" / "Level Complete".
            PlayerPrefs.SetInt("RestartNext", 1);

            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Crash Hit") as AudioClip);

            GameObject.Find("GUI Settings").transform.FindChild("Retry Panel").gameObject.SetActive(true);
            GameObject.Find("Retry Panel").transform.FindChild("Retry Button").transform.FindChild("Txt1").GetComponent<Text>().text = "Next";
            GameObject.Find("Retry Panel").transform.FindChild("Title").GetComponent<Text>().text = "Level Complete";

            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("BoostSFx") as AudioClip);
            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("MissionComplete") as AudioClip);

            Instantiate(Resources.Load("CrashParticles") as GameObject, transform.position, transform.rotation);

            Destroy(this.gameObject);
        }

    }


    /// <summary>
    /// Ends the run: there is a 1 in 5 chance of an ad, then the retry panel is shown, high scores
    /// are saved and the player is destroyed.
    /// </summary>
    public void GameOver(){

        // Range with int bounds excludes the upper one, so this yields 0 to 4 and only 0 shows the
        // interstitial.
        int adActive = UnityEngine.Random.Range(0, 5);

        if(adActive == 0){
            //Show an AD
            Chartboost.showInterstitial(CBLocation.Default);
        }

        {
            Camera.main.GetComponent<AudioSource>().PlayOneShot(EvilLaugh);
            PlayerPrefs.SetInt("GameOver", 1);
            // The time scale is restored here because destroying this object stops a GravityTime
            // coroutine that may still be running.
            Time.timeScale = 1;

            Camera.main.GetComponent<AudioSource>().PlayOneShot(Resources.Load("Crash Hit") as AudioClip);

            GameObject.Find("GUI Settings").transform.FindChild("Retry Panel").gameObject.SetActive(true);
            GameObject.Find("Retry Panel").transform.FindChild("Title").transform.FindChild("Skull").GetComponent<Image>().color = new Color(1, 0, 0, 0.9f);
            GameObject.Find("Retry Panel").transform.FindChild("Title").transform.FindChild("Skull").transform.FindChild("Image (2)").GetComponent<Image>().color = new Color(1, 0, 0, 0.9f);

            // Level 0 and level 100 are the score-based modes; they show the high-score panel and
            // freeze the live score counter.
            if (PlayerPrefs.GetInt("LvlSelected") == 0 || PlayerPrefs.GetInt("LvlSelected") == 100)
            {
                GameObject.Find("Score").transform.FindChild("HighScorePanel").gameObject.SetActive(true);
                GameObject.Find("Score Points").GetComponent<ScoreUpdate>().enabled = false;
            }

            if (GameObject.Find("Score Points") != null)
            {
                // If "Score Points" is missing, ScoreLast keeps its earlier value, 0 at first.
                ScoreLast = int.Parse(GameObject.Find("Score Points").GetComponent<Text>().text);
            }

            // Each score mode keeps its own best: "HighScore" for level 0 and "HighScoreX" for
            // level 100.
            if (ScoreLast > PlayerPrefs.GetInt("HighScore") && PlayerPrefs.GetInt("LvlSelected") == 0)
            {
                PlayerPrefs.SetInt("HighScore", ScoreLast);
            }
            if (ScoreLast > PlayerPrefs.GetInt("HighScoreX") && PlayerPrefs.GetInt("LvlSelected") == 100)
            {
                PlayerPrefs.SetInt("HighScoreX", ScoreLast);
            }

            Instantiate(Resources.Load("CrashParticles") as GameObject, transform.position, transform.rotation);

            Destroy(GameObject.Find("Boost"));
            Destroy(this.gameObject);

        }

    }
}
