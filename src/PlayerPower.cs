/*
 * Each frame while the stored "GameOver" value is 0, copies seven power flags from the first
 * TexAnimHandler found into static fields that any script can read. Once the main camera's
 * gamemanager reports the game has started and the Eye flag is set, it also counts the objects
 * tagged Player. It stores that count under "Life" and shows that many segments of the "Power
 * Bar". The flags and the bar are refreshed every frame, so they follow any change in the Powers
 * array or in the number of players.
 */
using UnityEngine;
using deVoid.Utils;
using UnityEngine.UI;
using WindowsInput;


public class PlayerPower : MonoBehaviour
{
    /// <summary>
    /// Static, so one set of flags is shared by every instance and rewritten by whichever instance
    /// runs Update last in a frame.
    /// </summary>
    public static bool Fire;
    public static bool Beam;
    public static bool Eye;
    public static bool Life;
    public static bool SlowMo;
    public static bool Ufo;
    public static bool Skull;

    public GameObject BeamPower;
    bool refill = true;
    void Update()
    {
        if (PlayerPrefs.GetInt("GameOver") == 0)
        {
            // Looked up anew each frame. A scene without a TexAnimHandler, or a Powers array
            // shorter than seven entries, makes the lines below throw.
            bool[] powers = FindObjectOfType<TexAnimHandler>().Powers;

            Fire = powers[0];
            Beam = powers[1];
            Eye = powers[2];
            Life = powers[3];
            // Array order differs from the field order above: index 4 is Ufo and index 5 is
            // SlowMo.
            Ufo = powers[4];
            SlowMo = powers[5];
            Skull = powers[6];

            // Both conditions must hold. Without the Eye power the bar and the "Life" value are
            // left as they were last set.
            if (Camera.main.GetComponent<gamemanager>().GameStarted && Eye == true)
            {
                GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
                // Overwritten every frame with the live player count, so any other value written
                // to "Life" lasts at most until the next frame.
                PlayerPrefs.SetInt("Life", players.Length);

                // Each branch shows children "1" up to the player count and hides the rest. For
                // example, 3 players turn on "1", "2" and "3" and turn off "4" to "6".
                if (players.Length == 1)
                {
                    GameObject.Find("Power Bar").transform.FindChild("1").gameObject.SetActive(true);
                    GameObject.Find("Power Bar").transform.FindChild("2").gameObject.SetActive(false);
                    GameObject.Find("Power Bar").transform.FindChild("3").gameObject.SetActive(false);
                    GameObject.Find("Power Bar").transform.FindChild("4").gameObject.SetActive(false);
                    GameObject.Find("Power Bar").transform.FindChild("5").gameObject.SetActive(false);
                    GameObject.Find("Power Bar").transform.FindChild("6").gameObject.SetActive(false);
                }
                else
                if (players.Length == 2)
                {
                    GameObject.Find("Power Bar").transform.FindChild("1").gameObject.SetActive(true);
                    GameObject.Find("Power Bar").transform.FindChild("2").gameObject.SetActive(true);
                    GameObject.Find("Power Bar").transform.FindChild("3").gameObject.SetActive(false);
                    GameObject.Find("Power Bar").transform.FindChild("4").gameObject.SetActive(false);
                    GameObject.Find("Power Bar").transform.FindChild("5").gameObject.SetActive(false);
                    GameObject.Find("Power Bar").transform.FindChild("6").gameObject.SetActive(false);
                }
                else
                if (players.Length == 3)
                {
                    GameObject.Find("Power Bar").transform.FindChild("1").gameObject.SetActive(true);
                    GameObject.Find("Power Bar").transform.FindChild("2").gameObject.SetActive(true);
                    GameObject.Find("Power Bar").transform.FindChild("3").gameObject.SetActive(true);
                    GameObject.Find("Power Bar").transform.FindChild("4").gameObject.SetActive(false);
                    GameObject.Find("Power Bar").transform.FindChild("5").gameObject.SetActive(false);
                    GameObject.Find("Power Bar").transform.FindChild("6").gameObject.SetActive(false);
                }
                else
                if (players.Length == 4)
                {
                    GameObject.Find("Power Bar").transform.FindChild("1").gameObject.SetActive(true);
                    GameObject.Find("Power Bar").transform.FindChild("2").gameObject.SetActive(true);
                    GameObject.Find("Power Bar").transform.FindChild("3").gameObject.SetActive(true);
                    GameObject.Find("Power Bar").transform.FindChild("4").gameObject.SetActive(true);
                    GameObject.Find("Power Bar").transform.FindChild("5").gameObject.SetActive(false);
                    GameObject.Find("Power Bar").transform.FindChild("6").gameObject.SetActive(false);
                }
                else
                if (players.Length == 5)
                {
                    GameObject.Find("Power Bar").transform.FindChild("1").gameObject.SetActive(true);
                    GameObject.Find("Power Bar").transform.FindChild("2").gameObject.SetActive(true);
                    GameObject.Find("Power Bar").transform.FindChild("3").gameObject.SetActive(true);
                    GameObject.Find("Power Bar").transform.FindChild("4").gameObject.SetActive(true);
                    GameObject.Find("Power Bar").transform.FindChild("5").gameObject.SetActive(true);
                    GameObject.Find("Power Bar").transform.FindChild("6").gameObject.SetActive(false);
                }
                else
                if (players.Length == 6)
                {
                    GameObject.Find("Power Bar").transform.FindChild("1").gameObject.SetActive(true);
                    GameObject.Find("Power Bar").transform.FindChild("2").gameObject.SetActive(true);
                    GameObject.Find("Power Bar").transform.FindChild("3").gameObject.SetActive(true);
                    GameObject.Find("Power Bar").transform.FindChild("4").gameObject.SetActive(true);
                    GameObject.Find("Power Bar").transform.FindChild("5").gameObject.SetActive(true);
                    GameObject.Find("Power Bar").transform.FindChild("6").gameObject.SetActive(true);
                }
                else
                {
                    // Reached with zero players or more than six, and hides every segment.
                    GameObject.Find("Power Bar").transform.FindChild("1").gameObject.SetActive(false);
                    GameObject.Find("Power Bar").transform.FindChild("2").gameObject.SetActive(false);
                    GameObject.Find("Power Bar").transform.FindChild("3").gameObject.SetActive(false);
                    GameObject.Find("Power Bar").transform.FindChild("4").gameObject.SetActive(false);
                    GameObject.Find("Power Bar").transform.FindChild("5").gameObject.SetActive(false);
                    GameObject.Find("Power Bar").transform.FindChild("6").gameObject.SetActive(false);
                }
            }
        }
    }
}
