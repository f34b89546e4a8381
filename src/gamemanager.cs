/*
 * Runs one play session of the game scene, using PlayerPrefs keys as flags that outlive scene
 * reloads and are read across methods. Awake and Start check Restart and RestartNext to either
 * show the main menu or call StartGame straight away. StartGame turns on controls, scrolling
 * backgrounds, HUD and music for the chosen level and sets GameStarted last. Update then polls
 * input for pause, restart and the special power, and once GameOver reads 1 it tears down the HUD
 * and fades the audio. Home and Restart reload the same scene with Restart set to 0 or 1, which
 * picks the path the next Awake and Start take.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class gamemanager : MonoBehaviour {


	Vector3 NewVector;
	/// <summary>
	/// Set false in Start and true only at the end of StartGame; Pause and the power checks in
	/// Update ignore input while it is false.
	/// </summary>
	public bool GameStarted;
	/// <summary>
	/// GraphicsLow and GraphicsHigh swap this and Cubes2DFx, so after a toggle exactly one of the
	/// two is active.
	/// </summary>
	public GameObject CubesFx;
	public GameObject Cubes2DFx;
	int randNum;
	/// <summary>
	/// Cleared by Shoot and set again by EnableShoot 0.1 s of scaled time later, which limits Fire
	/// to one shot per 0.1 s.
	/// </summary>
	private bool shoot = true;
	private bool refillBeam = true;
	private Rigidbody2D rb;
	bool yieldSlowMo =true;
	public GameObject BeamPower;
	public GameObject Ufo;
	/// <summary>
	/// Shown by StartGame and hidden again by Update once GameOver is 1.
	/// </summary>
	public GameObject MobileControls;
	void Awake() {

				yieldSlowMo = true;
				randNum = Random.Range (0, 7);
				// Time.timeScale is global and survives LoadLevel, so a scene left paused by Pause
				// or ControlsShow would otherwise start frozen.
				Time.timeScale = 1;
				PlayerPrefs.SetInt ("RowSpawned", 0);
				// GetInt returns 0 for a missing key, so on first launch level 1 is unlocked.
				if (PlayerPrefs.GetInt ("LvlUnlocked") == 0) {
						PlayerPrefs.SetInt ("LvlUnlocked", 1);
				}
				// Restart 0 means a fresh load or a return through Home, so the main menu is
				// shown; after Restart it is left as the scene has it and Start launches the level
				// directly.
				if (PlayerPrefs.GetInt ("Restart") == 0) {
						GameObject.Find ("GUI Settings").transform.Find ("Main Menu").gameObject.SetActive (true);
				}
				// The first time Tutorial reads 0 the tutorial panel is shown with the player
				// Animator running and the key is set to 1, so later fresh loads hide the panel
				// instead.
				if (GameObject.Find ("GUI Settings").transform.Find ("Main Menu")) {
						if (PlayerPrefs.GetInt ("Tutorial") == 0) {
								GameObject.Find ("Main Menu").transform.FindChild ("Tutorial").gameObject.SetActive (true);
								GameObject.Find("Player").GetComponent<Animator>().enabled =true; 
								PlayerPrefs.SetInt ("Tutorial", 1);
						} else if (PlayerPrefs.GetInt ("Restart") == 0) {
								GameObject.Find ("Main Menu").transform.FindChild ("Tutorial").gameObject.SetActive (false);
						}
				}
		
				
		}


		void Start ()
		{
				GameStarted = false;
				// Both game-over flags are cleared so Update neither tears down the new HUD nor
				// accepts Space as a restart left over from the last run.
				PlayerPrefs.SetInt ("GameOver", 0);
				PlayerPrefs.SetInt ("GameOverSpace", 0);
		
		if (PlayerPrefs.GetInt ("Restart") == 1) {
						// RestartNext 1 moves to the next level, e.g. LvlSelected 3 becomes 4 and
						// StartGame(4) runs; the flag is cleared afterwards so a plain Restart
						// replays the same level.
						if( PlayerPrefs.GetInt("RestartNext") == 1){
								PlayerPrefs.SetInt("LvlSelected",PlayerPrefs.GetInt("LvlSelected") + 1);
								StartGame(PlayerPrefs.GetInt("LvlSelected"));
								PlayerPrefs.SetInt("RestartNext",0);
						} else if (GameStarted == false) {
										
										StartGame (PlayerPrefs.GetInt ("LvlSelected"));
						} 
				}	
		}


		public void StartGame(int Lvl){
		
				// The controls overlay appears only once ever; ControlsShow waits 1.5 s and then
				// freezes time behind it.
				if (PlayerPrefs.GetInt ("ControlsTutorial") == 0 ) {
						StartCoroutine("ControlsShow");
						PlayerPrefs.SetInt ("ControlsTutorial", 1);
				}
               
				MobileControls.SetActive (true);
				// Starts now and repeats every 2 s; AddDiamond adds a diamond only while GameOver
				// is 0.
				InvokeRepeating("AddDiamond",0,2);
               GetComponent<Animator> ().enabled = true;
               GameObject.Find ("Player").GetComponent<PlayerMovement> ().enabled = true;
	   // On a fresh start the chosen level is stored; on a restart Start has already set
	   // LvlSelected and it is left alone.
	   if (PlayerPrefs.GetInt ("Restart") == 0) {
									PlayerPrefs.SetInt ("LvlSelected", Lvl);
			   
						}

              
               // GameObject.Find only returns active objects, so inactive HUD pieces such as Power
               // Bar and Pause Button are reached with FindChild from their active parent and
               // switched on here.
               GameObject.Find ("Boost").transform.FindChild ("BoostFx").gameObject.SetActive (true);
               GameObject.Find ("MusicCube(Clone)").GetComponent<Forwardpush> ().enabled = true;
               StartCoroutine ("SpectrumEnable");
               GameObject.Find ("Bg_1").GetComponent<BgCubes> ().scroll = true;
               GameObject.Find ("ColorBG").GetComponent<BgCubes> ().scroll = true;
               GameObject.Find ("Bg Dots").GetComponent<BgCubes> ().scroll = true;
              
               GameObject.Find ("Main Camera").GetComponent<Animator> ().SetTrigger ("Out");
              
              
               if (GameObject.Find ("Main Menu"))
                       GameObject.Find ("Main Menu").GetComponent<Animator> ().enabled = true;
               GameObject.Find ("Main Camera").GetComponent<AudioSource> ().PlayOneShot (Resources.Load ("BoostSFx") as AudioClip);
               GameObject.Find ("GUI Settings").transform.FindChild ("Power Bar").gameObject.SetActive (true);
               GameObject.Find ("GUI Settings").transform.FindChild ("Pause Button").gameObject.SetActive (true);
                GameObject.Find ("GUI Settings").transform.FindChild ("GetReady").gameObject.SetActive (true);
               GameObject.Find ("Stuff").transform.FindChild ("Boost Particles").gameObject.SetActive (true);
		   		// Levels 0 and 100 show the score and add one point every 0.1 s; any other level
		   		// shows the progress bar and activates the LvlsHolder child named by its number,
		   		// e.g. Lvl 7 activates child "7".
		   		if ((PlayerPrefs.GetInt ("LvlSelected") == 0) ||(PlayerPrefs.GetInt ("LvlSelected") == 100)) {
					GameObject.Find ("GUI Settings").transform.FindChild ("Score").gameObject.SetActive (true);
					InvokeRepeating ("AddPoint", 0, 0.1f);
		  	 } else {
					GameObject.Find ("GUI Settings").transform.FindChild ("ProgressBar").gameObject.SetActive (true);
					GameObject.Find ("LvlsHolder").transform.FindChild (Lvl.ToString()).gameObject.SetActive (true);
			 }
		   
		   		// Power Bar was activated above, so GameObject.Find can now reach it and its
		   		// children 1 and 2.
		   		if (PlayerPower.Life == true) {
					PlayerPrefs.SetInt ("Life", 2);
					GameObject.Find ("Power Bar").transform.FindChild ("1").gameObject.SetActive (true);
					GameObject.Find ("Power Bar").transform.FindChild ("2").gameObject.SetActive (true);
		   		}
			
			
			
				// Levels 0 and 100 loop a random track: Random.Range(0, 5) gives 0 to 4, and 4
				// falls through to the else branch and Dub4.
				if ((Lvl == 0) ||(Lvl == 100)) {
						GameObject.Find ("Main Camera").GetComponent<AudioSource> ().loop = true;
						GameObject.Find ("Main Camera").GetComponent<AudioSource> ().clip = null;
						int randMusic = Random.Range (0, 5);
						if (randMusic == 0) {
								GameObject.Find ("Main Camera").GetComponent<AudioSource> ().clip = Resources.Load ("Blue Groove Deluxe - BlueFoxMusic") as AudioClip;
						} else if (randMusic == 1) {
								GameObject.Find ("Main Camera").GetComponent<AudioSource> ().clip = Resources.Load ("Dub1") as AudioClip;
						} else if (randMusic == 2) {
								GameObject.Find ("Main Camera").GetComponent<AudioSource> ().clip = Resources.Load ("Dub2") as AudioClip;
						} else if (randMusic == 3) {
								GameObject.Find ("Main Camera").GetComponent<AudioSource> ().clip = Resources.Load ("Dub3") as AudioClip;
						} else {
								GameObject.Find ("Main Camera").GetComponent<AudioSource> ().clip = Resources.Load ("Dub4") as AudioClip;
				
						}
						GameObject.Find ("Main Camera").GetComponent<AudioSource> ().Play ();
				}
				
				// Numbered levels get one track per band of four: 1–4 Dub1, 5–8 Dub2, 9–12 Dub3,
				// 13–16 Dub4; a level outside these bands gets no clip change here.
				if (Lvl >= 1 && Lvl < 5) {
						GameObject.Find ("Main Camera").GetComponent<AudioSource> ().clip = null;
						GameObject.Find ("Main Camera").GetComponent<AudioSource> ().loop = true;

						GameObject.Find ("Main Camera").GetComponent<AudioSource> ().clip = Resources.Load ("Dub1") as AudioClip;
						GameObject.Find ("Main Camera").GetComponent<AudioSource> ().Play ();
				} else if (Lvl >= 5 && Lvl < 9) {
						GameObject.Find ("Main Camera").GetComponent<AudioSource> ().clip = null;
						GameObject.Find ("Main Camera").GetComponent<AudioSource> ().loop = true;

						GameObject.Find ("Main Camera").GetComponent<AudioSource> ().clip = Resources.Load ("Dub2") as AudioClip;
						GameObject.Find ("Main Camera").GetComponent<AudioSource> ().Play ();
				} else if (Lvl >= 9 && Lvl < 13) {
						GameObject.Find ("Main Camera").GetComponent<AudioSource> ().clip = null;
						GameObject.Find ("Main Camera").GetComponent<AudioSource> ().loop = true;

						GameObject.Find ("Main Camera").GetComponent<AudioSource> ().clip = Resources.Load ("Dub3") as AudioClip;
						GameObject.Find ("Main Camera").GetComponent<AudioSource> ().Play ();
				} else if (Lvl >= 13 && Lvl < 17) {
						GameObject.Find ("Main Camera").GetComponent<AudioSource> ().clip = null;
						GameObject.Find ("Main Camera").GetComponent<AudioSource> ().loop = true;
						 
						GameObject.Find ("Main Camera").GetComponent<AudioSource> ().clip = Resources.Load ("Dub4") as AudioClip;
						GameObject.Find ("Main Camera").GetComponent<AudioSource> ().Play ();
				}
				// Set last so Pause and the power checks in Update only act once setup is done.
				GameStarted = true;
		}

    IEnumerator ControlsShow() {

        yield return new WaitForSeconds(1.5f);
        GameObject.Find("GUI Settings").transform.Find("Controls Tutorial").gameObject.SetActive(true);
				// With timeScale 0 the game stays frozen behind the overlay until something sets
				// it back to 1, such as Continue.
				Time.timeScale = 0;
    }

    public void GoogleAchievements() {
        Social.ShowAchievementsUI();
    }

    public void GoogleLeaderboards() {
        Social.ShowLeaderboardUI();
    }

        /// <summary>
        /// Score and Diamonds live in PlayerPrefs, so they persist across reloads; the repeating
        /// invokes keep firing after game over, and the GameOver check stops the counts growing.
        /// </summary>
        void AddPoint() {
                if (PlayerPrefs.GetInt ("GameOver") == 0) {
                        PlayerPrefs.SetInt ("Score", PlayerPrefs.GetInt ("Score") + 1);
                }
        }

        void AddDiamond() {
                if (PlayerPrefs.GetInt ("GameOver") == 0) {
                        PlayerPrefs.SetInt ("Diamonds", PlayerPrefs.GetInt ("Diamonds") + 1);
                }
        }

        public void Continue() {
                Time.timeScale = 1;
                GameObject.Find ("Player").GetComponent<PlayerMovement> ().enabled = true;
        }

        /// <summary>
        /// Does nothing before StartGame finishes or after game over; otherwise stops player
        /// movement and freezes time until Continue undoes both.
        /// </summary>
        public void Pause() {
                if (PlayerPrefs.GetInt ("GameOver") == 0 && GameStarted == true) {
                        GameObject.Find ("Player").GetComponent<PlayerMovement> ().enabled = false;
                        Time.timeScale = 0;
                }
        }

        void Update ()
        {
               
                //Shortcut to Restart GameOver
                if (CFInput.GetKeyDown (KeyCode.Space) && PlayerPrefs.GetInt ("GameOverSpace") == 1) {
               
                        Restart ();
                       
                }  
                // Escape only pauses; resuming goes through Continue.
                if (CFInput.GetKeyDown (KeyCode.Escape)) {
                        Pause ();
                }
               
                //Clean up the game UI on game over
                if (PlayerPrefs.GetInt ("GameOver") == 1) {
                       
			// This block runs on every frame while GameOver is 1, and the null checks let later
			// frames skip the bars already destroyed.
			if (GameObject.Find ("ProgressBar") != null) {
				Destroy (GameObject.Find ("ProgressBar"));
			}
			if (GameObject.Find ("Power Bar") != null) {
				Destroy (GameObject.Find ("Power Bar"));
			}
			GameObject.Find ("GUI Settings").transform.FindChild ("Pause Button").gameObject.SetActive (false);

			MobileControls.SetActive(false);
			// Started again on each game-over frame; each run sets GameOverSpace to 1 after 0.5 s,
			// which enables the Space restart above.
			StartCoroutine ("RestartSpace");
				}
               
               
               
                //Fade out music and sound
                if (GameObject.Find ("Main Camera").GetComponent<AudioSource> ().pitch > 0 && PlayerPrefs.GetInt ("GameOver") == 1) {
                       
                        // Pitch and volume fall by 1 per second of scaled time, so from 1 each
                        // reaches 0 after about a second; the > 0 checks stop the decrease once a
                        // value is at or below zero.
                        GameObject.Find ("Main Camera").GetComponent<AudioSource> ().pitch -= Time.deltaTime;
                }
                if (GameObject.Find ("Main Camera").GetComponent<AudioSource> ().volume > 0 && PlayerPrefs.GetInt ("GameOver") == 1) {
                       
                        GameObject.Find ("Main Camera").GetComponent<AudioSource> ().volume -= Time.deltaTime;
                 }
               
               
		// Fire needs the cooldown over and the bar above 0.2, and each shot costs 0.32: a full bar
		// of 1 allows shots at 1, 0.68 and 0.36, leaving 0.04, which blocks the next one.
		if (PlayerPower.Fire == true) {
				if (GameStarted == true && PlayerPrefs.GetInt ("GameOver") == 0) {
					if (CFInput.GetButtonDown("Special") && shoot == true) {
						if (GameObject.Find ("Power Bar").GetComponent<Image> ().fillAmount > 0.2f) {
							Shoot ();              
						}
					}
                       
				}
		}
                //Eyes
		if (PlayerPower.Eye == true) {
		  // Eye needs the bar above 0.95; it spawns five EyeClone objects at the player and
		  // empties the bar.
		  if (GameStarted == true && PlayerPrefs.GetInt ("GameOver") == 0) {
						if (CFInput.GetButtonDown("Special")) {
                                
								if (GameObject.Find ("Power Bar").GetComponent<Image> ().fillAmount > 0.95f) {
										Instantiate (Resources.Load ("EyeClone") as GameObject, GameObject.Find ("Player").transform.position, transform.rotation);
										Instantiate (Resources.Load ("EyeClone") as GameObject, GameObject.Find ("Player").transform.position, transform.rotation);
										Instantiate (Resources.Load ("EyeClone") as GameObject, GameObject.Find ("Player").transform.position, transform.rotation);
										Instantiate (Resources.Load ("EyeClone") as GameObject, GameObject.Find ("Player").transform.position, transform.rotation);
										Instantiate (Resources.Load ("EyeClone") as GameObject, GameObject.Find ("Player").transform.position, transform.rotation);
                                
										GameObject.Find ("Power Bar").GetComponent<Image> ().fillAmount = 0;
								}
						}
                       
				}
		}
       
		if (PlayerPower.SlowMo == true) {
					
                        if (yieldSlowMo == true) {
                                if (GameStarted == true && PlayerPrefs.GetInt ("GameOver") == 0) {
                                                if (GameObject.Find ("Power Bar").GetComponent<Image> ().fillAmount > 0) {
                                                }
                                }
                        }
		}



                        // Shoot sets bloom high and this eases it toward 0: each frame Amount
                        // keeps (1 − deltaTime·0.5) of its value, about 99.2% at 60 fps, so it
                        // decays smoothly.
                        if (GameObject.Find ("Main Camera").GetComponent<CameraFilterPack_Blur_Bloom> ().Amount > 0) {
                               
                                GameObject.Find ("Main Camera").GetComponent<CameraFilterPack_Blur_Bloom> ().Amount = Mathf.Lerp (GameObject.Find ("Main Camera").GetComponent<CameraFilterPack_Blur_Bloom> ().Amount, 0, Time.deltaTime * .5f);

                        }
                        if (GameObject.Find ("Main Camera").GetComponent<CameraFilterPack_Blur_Bloom> ().Glow > 0) {
                               
                                GameObject.Find ("Main Camera").GetComponent<CameraFilterPack_Blur_Bloom> ().Glow = Mathf.Lerp (GameObject.Find ("Main Camera").GetComponent<CameraFilterPack_Blur_Bloom> ().Glow, 0, Time.deltaTime * .5f);
                         }
               
                        // Shoot knocks the player 0.3 left; while it is left of x −1.1 it is eased
                        // right toward a point 0.3 further on, by deltaTime·2.4 of that gap, about
                        // 0.012 units per frame at 60 fps.
                        if (GameObject.Find ("Player") != null) {
                                if (GameObject.Find ("Player").transform.position.x < -1.1f) {
                                        GameObject.Find ("Player").transform.position = Vector3.Lerp (GameObject.Find ("Player").transform.position, new Vector3 (GameObject.Find ("Player").transform.position.x + 0.3f, GameObject.Find ("Player").transform.position.y, GameObject.Find ("Player").transform.position.z), Time.deltaTime * 2.4f);
                                }
                        }

        
             
        }
        
        
        IEnumerator FillBeam () {
              
                yield return new WaitForSeconds(3);
                refillBeam = true;
				
        }
                
       
        /// <summary>
        /// After 3 s of scaled time, tints the Power Bar green if it still exists and sets
        /// yieldSlowMo back to true.
        /// </summary>
        IEnumerator SlowMoYield () {
                       
                yield return new WaitForSeconds(3);
                if (GameObject.Find ("Power Bar") != null) {
                       
                        GameObject.Find ("Power Bar").GetComponent<Image>().color = new Color (0f, 1f, 0.41f);
                       
                }
                yieldSlowMo = true;

        }

    public void OpenLink(string Url) {

        Application.OpenURL(Url);

    }

    /// <summary>
    /// Uses 0.32 of the bar, fires a Shot turned 90° on X and pushed with force 400 along this
    /// object's right axis, plays two sounds, kicks the player 0.3 left and flashes bloom; Update
    /// eases the kick and the bloom back.
    /// </summary>
    public void Shoot() {


                Vector3 Pos = GameObject.Find("Player").transform.position;
								
                GameObject.Find("Power Bar").GetComponent<Image>().fillAmount = GameObject.Find("Power Bar").GetComponent<Image>().fillAmount - 0.32f;
                GameObject shotObj = Instantiate(Resources.Load("Shot") as GameObject, Pos, Quaternion.Euler(new Vector3(90, 0, 0))) as GameObject;
                shotObj.GetComponent<Rigidbody>().AddForce(transform.right * 400);
                GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("ShotSfx") as AudioClip, 0.8f);
                GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Swoosh") as AudioClip);

                // EnableShoot yields before it sets shoot, so clearing shoot below still holds for
                // the full 0.1 s.
                StartCoroutine("EnableShoot");
                GameObject.Find("Player").transform.position = new Vector3(GameObject.Find("Player").transform.position.x - 0.3f, GameObject.Find("Player").transform.position.y, GameObject.Find("Player").transform.position.z);
                GameObject.Find("Main Camera").GetComponent<CameraFilterPack_Blur_Bloom>().Amount = 3.0f;
                GameObject.Find("Main Camera").GetComponent<CameraFilterPack_Blur_Bloom>().Glow = 0.4f;
                shoot = false;

        }
        
        
        IEnumerator EnableShoot (){
               
                        yield return new WaitForSeconds(0.1f);
                        shoot = true;
        }
       
    /// <summary>
    /// Waits 0.5 s so the Space press that ended the run cannot trigger Restart at once.
    /// </summary>
    public IEnumerator RestartSpace(){
               
                yield return new WaitForSeconds(0.5f);
                PlayerPrefs.SetInt ("GameOverSpace", 1);
               
        }

    /// <summary>
    /// Reopens the tutorial panel with the player Animator running and calls Next on its Tutorial
    /// component.
    /// </summary>
    public void ShowTutorial() {
        GameObject.Find("Main Menu").transform.FindChild("Tutorial").gameObject.SetActive(true);
        GameObject.Find("Player").GetComponent<Animator>().enabled = true;
        GameObject.Find("Main Menu").transform.FindChild("Tutorial").GetComponent<Tutorial>().Next();
    }
       
		   
    public void ExitGame(){
               
                Application.Quit ();
        }
       
        /// <summary>
        /// Sounds is inverted: 0 means sound is on, so reading 0 turns sound off and stores 1;
        /// AudioListener.volume mutes or restores all audio at once.
        /// </summary>
        public void Sfx() {
               
                if (PlayerPrefs.GetInt ("Sounds") == 0) {
                        SfxOFF ();
                } else {
                        SfxON ();
                }
        }
       
        void SfxON() {
			PlayerPrefs.SetInt ("Sounds", 0);
			AudioListener.volume = 1;
        }
 
        void SfxOFF() {
			PlayerPrefs.SetInt ("Sounds", 1);
			AudioListener.volume = 0;
        }


        /// <summary>
        /// Graphics 0 is the high setting; the toggle switches to the 2D cubes and stores 1, or
        /// back to the 3D cubes and stores 0.
        /// </summary>
        public void Graphics() {
               
                if (PlayerPrefs.GetInt ("Graphics") == 0) {
                        GraphicsLow ();
                } else {
                        GraphicsHigh ();
                }
        }
 
        void GraphicsLow() {
			PlayerPrefs.SetInt ("Graphics", 1);
			CubesFx.SetActive(false);
			Cubes2DFx.SetActive(true);
        }
 
        void GraphicsHigh() {
			PlayerPrefs.SetInt ("Graphics", 0);
			CubesFx.SetActive(true);
			Cubes2DFx.SetActive(false);
               
        }
              
        /// <summary>
        /// Enables the Spectrum component 1 s of scaled time after StartGame starts this coroutine.
        /// </summary>
        IEnumerator SpectrumEnable () {
                yield return new WaitForSeconds(1);
                GameObject.Find ("Spectrum").GetComponent<Spectrum> ().enabled = true;
                yield return new WaitForSeconds(4);
        }
       
       	public void Home(){
       			// LoadLevel completes at the end of the frame, so the lines after it still run in
       			// this scene. Restart 0 makes the reloaded scene show the main menu, and RestartNext 0
       			// keeps a level left complete from advancing a later Restart.
       			Application.LoadLevel( Application.loadedLevel);
       			// timeScale goes back to 1 here as well, since Home can be called while the game
       			// is paused.
       			Time.timeScale = 1;
               	PlayerPrefs.SetInt ("Restart", 0);
               	PlayerPrefs.SetInt ("RestartNext", 0);
       	}
       
        /// <summary>
        /// Restart 1 makes the reloaded scene skip the main menu in Awake and call StartGame with
        /// LvlSelected from Start.
        /// </summary>
        public void Restart(){
		Time.timeScale = 1;
                PlayerPrefs.SetInt ("Restart", 1);
		Application.LoadLevel(Application.loadedLevel);
        }

}
