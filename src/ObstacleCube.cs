/*
 * Spawned clones set shared PlayerPrefs flags ("PlatformUp", "RowSpawned") that coroutines clear
 * after a delay. A circle obstacle that reaches "BackRemover" before the game is over ends the
 * run: it shows the retry UI, plays a crash sound, and destroys the player, the remover and
 * itself.
 */
using UnityEngine;
using System.Collections;

public class ObstacleCube : MonoBehaviour {
    public bool Triggered;

    void Start() {
        // The top variant raises PlatformUp with no reset from this script. The plain variant
        // clears PlatformUp after 3 seconds.
        if (gameObject.name == "MusicCubeTop(Clone)") {
            PlayerPrefs.SetInt("PlatformUp", 1);
        }else if (gameObject.name == "MusicCube(Clone)") {
            StartCoroutine("PlatformUPSet");
        }
        if (gameObject.name == "Row1(Clone)" || gameObject.name == "Row2(Clone)" || gameObject.name == "Row3(Clone)") {
            PlayerPrefs.SetInt("RowSpawned", 1);
            StartCoroutine("RowDisable");
        }
        if (gameObject.name == "Piramid3D" || gameObject.name == "Piramid3D(Clone)") {
            // Marking the pyramid Triggered keeps it out of the game-over branch. The "Cubes2" tag
            // makes EnemyMovement treat it as a jump cube.
            Triggered = true;
            gameObject.tag = "Cubes2";
            gameObject.GetComponent<MeshRenderer>().material = Resources.Load("neonPurp") as Material;
        }
    }

    public void TurnOn() {
        gameObject.GetComponent<MeshRenderer>().material = Resources.Load("TurnOn") as Material;
    }

    IEnumerator PlatformUPSet() {
        yield return new WaitForSeconds(3);
        PlayerPrefs.SetInt("PlatformUp", 0);
    }
    IEnumerator RowDisable() {
        // The integer overload of Random.Range excludes its maximum, so the wait is 5, 6 or 7
        // seconds.
        yield return new WaitForSeconds(Random.Range(5, 8));
        PlayerPrefs.SetInt("RowSpawned", 0);
    }

    void OnTriggerEnter(Collider col) {
        if (col.gameObject.name == "BackRemover" && !Triggered&&PlayerPrefs.GetInt("GameOver") == 0) {
            if (gameObject.name == "Circle3D" || gameObject.name == "Circle3D(Clone)") {

                // Setting GameOver first freezes FinishDist's bar and stops any other obstacle
                // from re-entering this branch.
                PlayerPrefs.SetInt("GameOver", 1);
                GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Crash Hit") as AudioClip);
                GameObject.Find("GUI Settings").transform.FindChild("Retry Panel").gameObject.SetActive(true);
                // LvlSelected values 0 and 100 get the high-score panel and stop score updates.
                // Every other level shows the percentage instead.
                if (PlayerPrefs.GetInt("LvlSelected") == 0|| PlayerPrefs.GetInt("LvlSelected") == 100) {
                    GameObject.Find("Score").transform.FindChild("HighScorePanel").gameObject.SetActive(true);
                    GameObject.Find("Score Points").GetComponent<ScoreUpdate>().enabled = false;
                }
                else {
                    // GameObject.Find only returns active objects, so this lookup depends on the
                    // Retry Panel being activated above.
                    GameObject.Find("Retry Panel").transform.FindChild("Percentage").gameObject.SetActive(true);
                }
                // The check keeps the particle spawn from reading a transform when no "Player" is
                // found.
                if (GameObject.Find("Player") != null) {
                    Instantiate(Resources.Load("CrashParticles") as GameObject, GameObject.Find("Player").transform.position, GameObject.Find("Player").transform.rotation);
                }
                Destroy(GameObject.Find("Player"));
                Destroy(GameObject.Find("BackRemover"));
                Destroy(gameObject);
            }
        }
    }
}
