/*
 * Drives a selectable character skin: a coroutine cycles the frame textures of whichever of seven
 * skins is active onto this object's material, while the skin menu buttons move between skins, buy
 * them with a saved diamond count, or confirm the choice. The active skin is the one true entry of
 * TextureAnim, and its index is also saved under the "CharacterSelect" preference, so the choice
 * survives a restart. Awake seeds the state and starts the coroutine. NextSkin and PreviousSkin
 * move the flag, save the index and restart the coroutine. Update reads the same flag every frame
 * to refresh the menu labels, and SelectSkin reads it to decide between buying and selecting.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// The same component also runs on shot objects, where Update makes them copy the player's current
/// texture instead of relying on their own animation.
/// </summary>
public class TexAnimHandler : MonoBehaviour
{
    /// <summary>
    /// Frame sets for skin indices 2 and 3; the coroutine indexes frames 0 to 6 of EyeTexures and 0
    /// to 1 of SmileTexures, so shorter arrays throw once that skin animates.
    /// </summary>
    public Texture2D[] EyeTexures;
    public Texture2D[] SmileTexures;

    /// <summary>
    /// Frame sets by skin index: Zombie 6 (two frames), EvilSkull 5 (two), Robot 0 (three), Alein 4
    /// (six), EvilRobot 1 (five); RetardRobot is not read anywhere in this class.
    /// </summary>
    public Texture2D[] Zombie;
    public Texture2D[] EvilSkull;
    public Texture2D[] Robot;
    public Texture2D[] Alein;
    public Texture2D[] RetardRobot;
    public Texture2D[] EvilRobot;

    /// <summary>
    /// Public flags in the same index order as the skins; Awake seeds them from PlayerPower, and
    /// once a skin's animation loop runs, that loop rewrites them so only the entry matching the
    /// active skin is true.
    /// </summary>
    public bool[] Powers = new bool[7];

    /// <summary>
    /// True until the coroutine's first pass has loaded the saved skin index; afterwards every
    /// restart goes straight to the animation loops.
    /// </summary>
    bool StartTexture = true;
    /// <summary>
    /// One flag per skin. Awake, changeTexture, NextSkin and PreviousSkin each leave exactly one
    /// entry true, which is why the if/else chains elsewhere can test the indices in any order.
    /// </summary>
    bool[] TextureAnim = new bool[7];

    /// <summary>
    /// Runs before the coroutine starts, so Powers and TextureAnim already hold valid values on the
    /// first Update.
    /// </summary>
    void Awake()
    {
        Powers[0] = PlayerPower.Fire;
        Powers[1] = PlayerPower.Beam;
        Powers[2] = PlayerPower.Eye;
        Powers[3] = PlayerPower.Life;
        Powers[4] = PlayerPower.Ufo;
        Powers[5] = PlayerPower.SlowMo;
        Powers[6] = PlayerPower.Skull;
        // Index 0 is only a placeholder; the coroutine's first pass replaces it with the saved
        // "CharacterSelect" index.
        for (int i = 0; i < TextureAnim.Length; i++)
        {
            TextureAnim[i] = false;
        }
        TextureAnim[0] = true;
        StartTexture = true;
        // Started by its string name so that StopCoroutine("changeTexture") in NextSkin and
        // PreviousSkin can stop it.
        StartCoroutine("changeTexture");
    }

    void Update()
    {
        // Shot instances, named either "Shot" or, when instantiated from a prefab, "Shot(Clone)",
        // mirror whatever texture the object named "Player" currently shows, so a shot changes
        // with the player's animation frames.
        if ((gameObject.name == "Shot" || gameObject.name == "Shot(Clone)") && GameObject.Find("Player") != null)
        {
            // Reading Renderer.material gives this renderer its own material instance, so the
            // texture change stays on this object.
            GetComponent<MeshRenderer>().material.mainTexture = GameObject.Find("Player").GetComponent<MeshRenderer>().material.mainTexture;
        }

        // The menu object only exists while the skin screen is loaded; elsewhere the whole block
        // is skipped. It redraws the name bubble, lock icon and button caption each frame to match
        // the active skin.
        if(GameObject.Find("Bubble Text") != null)
        {
             // Each locked branch shows that skin's price, the same one SelectSkin charges: index
             // 1 costs 25, 2 costs 50, 3 costs 100, 4 costs 150, 5 costs 200 and 6 costs 250.
             if(TextureAnim[5] == true)
            {
                // PlayerPrefs.GetInt returns 0 for a key that was never saved, so any skin never
                // bought shows as locked with its price.
                if (PlayerPrefs.GetInt("Skin5") == 1)
                {
                    GameObject.Find("Bubble Text").GetComponent<Text>().text = "Invader";
                    // Transform.FindChild walks from a found parent and also reaches inactive
                    // children, unlike GameObject.Find, which only returns active objects.
                    GameObject.Find("Cube Panel").transform.FindChild("Buble").transform.FindChild("Lock").gameObject.SetActive(false);
                    GameObject.Find("TextName").transform.FindChild("Change").transform.FindChild("Text").GetComponent<Text>().text = "Select";
                }
                else
                {
                    GameObject.Find("Bubble Text").GetComponent<Text>().text = "Buy for 200 Diamonds";
                    GameObject.Find("Cube Panel").transform.FindChild("Buble").transform.FindChild("Lock").gameObject.SetActive(true);
                    GameObject.Find("TextName").transform.FindChild("Change").transform.FindChild("Text").GetComponent<Text>().text = "Buy Player";
                }
            }
            else if (TextureAnim[4] == true)
            {
                if (PlayerPrefs.GetInt("Skin4") == 1)
                {
                    GameObject.Find("Bubble Text").GetComponent<Text>().text = "Ayylien";
                    GameObject.Find("Cube Panel").transform.FindChild("Buble").transform.FindChild("Lock").gameObject.SetActive(false);
                    GameObject.Find("TextName").transform.FindChild("Change").transform.FindChild("Text").GetComponent<Text>().text = "Select";

                }
                else
                {
                    GameObject.Find("Bubble Text").GetComponent<Text>().text = "Buy for 150 Diamonds";
                    GameObject.Find("Cube Panel").transform.FindChild("Buble").transform.FindChild("Lock").gameObject.SetActive(true);
                    GameObject.Find("TextName").transform.FindChild("Change").transform.FindChild("Text").GetComponent<Text>().text = "Buy Player";
                }
            }
            else if (TextureAnim[3] == true)
            {
                if (PlayerPrefs.GetInt("Skin3") == 1)
                {
                    GameObject.Find("Bubble Text").GetComponent<Text>().text = "Smiley";
                    GameObject.Find("Cube Panel").transform.FindChild("Buble").transform.FindChild("Lock").gameObject.SetActive(false);
                    GameObject.Find("TextName").transform.FindChild("Change").transform.FindChild("Text").GetComponent<Text>().text = "Select";
                
                }
                else
                {
                    GameObject.Find("Bubble Text").GetComponent<Text>().text = "Buy for 100 Diamonds";
                    GameObject.Find("Cube Panel").transform.FindChild("Buble").transform.FindChild("Lock").gameObject.SetActive(true);
                    GameObject.Find("TextName").transform.FindChild("Change").transform.FindChild("Text").GetComponent<Text>().text = "Buy Player";
                }
            }
            else if (TextureAnim[2] == true)
            {
                if (PlayerPrefs.GetInt("Skin2") == 1)
                {
                    GameObject.Find("Bubble Text").GetComponent<Text>().text = "Eye";
                    GameObject.Find("Cube Panel").transform.FindChild("Buble").transform.FindChild("Lock").gameObject.SetActive(false);
                    GameObject.Find("TextName").transform.FindChild("Change").transform.FindChild("Text").GetComponent<Text>().text = "Select";
                
                }
                else
                {
                    GameObject.Find("Bubble Text").GetComponent<Text>().text = "Buy for 50 Diamonds";
                    GameObject.Find("Cube Panel").transform.FindChild("Buble").transform.FindChild("Lock").gameObject.SetActive(true);
                    GameObject.Find("TextName").transform.FindChild("Change").transform.FindChild("Text").GetComponent<Text>().text = "Buy Player";
                }
            }
            else if (TextureAnim[1] == true)
            {
                if (PlayerPrefs.GetInt("Skin1") == 1)
                {
                    GameObject.Find("Bubble Text").GetComponent<Text>().text = "Evil Robot";
                    GameObject.Find("Cube Panel").transform.FindChild("Buble").transform.FindChild("Lock").gameObject.SetActive(false);
                    GameObject.Find("TextName").transform.FindChild("Change").transform.FindChild("Text").GetComponent<Text>().text = "Select";
                    
                }
                else
                    {
                    GameObject.Find("Bubble Text").GetComponent<Text>().text = "Buy for 25 Diamonds";
                    GameObject.Find("Cube Panel").transform.FindChild("Buble").transform.FindChild("Lock").gameObject.SetActive(true);
                    GameObject.Find("TextName").transform.FindChild("Change").transform.FindChild("Text").GetComponent<Text>().text = "Buy Player";
                    }
            }
            else if (TextureAnim[0] == true)
            {
                GameObject.Find("Bubble Text").GetComponent<Text>().text = "Mr . Dubstep";
                GameObject.Find("Cube Panel").transform.FindChild("Buble").transform.FindChild("Lock").gameObject.SetActive(false);
                GameObject.Find("TextName").transform.FindChild("Change").transform.FindChild("Text").GetComponent<Text>().text = "Select";
            }
            else if (TextureAnim[6] == true)
            {
                if (PlayerPrefs.GetInt("Skin6") == 1)
                {
                    GameObject.Find("Bubble Text").GetComponent<Text>().text = "Zombie";
                    GameObject.Find("Cube Panel").transform.FindChild("Buble").transform.FindChild("Lock").gameObject.SetActive(false);
                    GameObject.Find("TextName").transform.FindChild("Change").transform.FindChild("Text").GetComponent<Text>().text = "Select";
                
                }
                else
                {
                    GameObject.Find("Bubble Text").GetComponent<Text>().text = "Buy for 250 Diamonds";
                    GameObject.Find("Cube Panel").transform.FindChild("Buble").transform.FindChild("Lock").gameObject.SetActive(true);
                    GameObject.Find("TextName").transform.FindChild("Change").transform.FindChild("Text").GetComponent<Text>().text = "Buy Player";
                }
            }
        }
    }

    /// <summary>
    /// Handles the confirm button for the active skin. If the skin is owned, it closes the skin
    /// view; if not, it buys the skin when the saved diamonds cover the price; otherwise it only
    /// plays a "Scale" animation on the bubble. Owning or buying leads to the same UI steps: camera
    /// "SkinsOff" and panel "Next" triggers, the Select label shown, the Change object hidden, and
    /// the Play button component enabled.
    /// </summary>
    public void SelectSkin()
    {
        if(TextureAnim[5])
        { //invader
            // An already-owned skin is selected without touching the diamond count.
            if(PlayerPrefs.GetInt("Skin5") == 1)
            {
                GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
                GameObject.Find("Cube Panel").GetComponent<Animator>().SetTrigger("Next");
                GameObject.Find("TextName").transform.FindChild("Select").gameObject.SetActive(true);
                GameObject.Find("Change").gameObject.SetActive(false);
                GameObject.Find("Play").GetComponent<Button>().enabled = true;
            }
            else if(PlayerPrefs.GetInt("Diamonds") >= 200)
            {
                // Ownership is saved before the deduction; both writes happen in the same call, so
                // no frame sees one without the other.
                PlayerPrefs.SetInt("Skin5",1);
                PlayerPrefs.SetInt("Diamonds",PlayerPrefs.GetInt("Diamonds")-200);
                GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
                GameObject.Find("Cube Panel").GetComponent<Animator>().SetTrigger("Next");
                GameObject.Find("TextName").transform.FindChild("Select").gameObject.SetActive(true);
                GameObject.Find("Change").gameObject.SetActive(false);
                GameObject.Find("Play").GetComponent<Button>().enabled = true;
            }
            else
            {
                // Not enough diamonds: nothing is saved and the menu stays open; only the bubble
                // animates.
                GameObject.Find("Buble").GetComponent<Animator>().SetTrigger("Scale");
            }
        }
        else if(TextureAnim[4])
        { // aylien
            if (PlayerPrefs.GetInt("Skin4") == 1)
            {
                GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
                GameObject.Find("Cube Panel").GetComponent<Animator>().SetTrigger("Next");
                GameObject.Find("TextName").transform.FindChild("Select").gameObject.SetActive(true);
                GameObject.Find("Play").GetComponent<Button>().enabled = true;
                GameObject.Find("Change").gameObject.SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Diamonds") >= 150)
            {
                PlayerPrefs.SetInt("Skin4", 1);
                PlayerPrefs.SetInt("Diamonds", PlayerPrefs.GetInt("Diamonds") - 150);
                GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
                GameObject.Find("Cube Panel").GetComponent<Animator>().SetTrigger("Next");
                GameObject.Find("TextName").transform.FindChild("Select").gameObject.SetActive(true);
                GameObject.Find("Change").gameObject.SetActive(false);
                GameObject.Find("Play").GetComponent<Button>().enabled = true;
            }
            else
            {
                GameObject.Find("Buble").GetComponent<Animator>().SetTrigger("Scale");
            }
        }
        else if(TextureAnim[3])
        { // smile
            if (PlayerPrefs.GetInt("Skin3") == 1)
            {
                GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
                GameObject.Find("Cube Panel").GetComponent<Animator>().SetTrigger("Next");
                GameObject.Find("TextName").transform.FindChild("Select").gameObject.SetActive(true);
                GameObject.Find("Play").GetComponent<Button>().enabled = true;
                GameObject.Find("Change").gameObject.SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Diamonds") >= 100)
            {
                PlayerPrefs.SetInt("Skin3", 1);
                PlayerPrefs.SetInt("Diamonds", PlayerPrefs.GetInt("Diamonds") - 100);
                GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
                GameObject.Find("Cube Panel").GetComponent<Animator>().SetTrigger("Next");
                GameObject.Find("TextName").transform.FindChild("Select").gameObject.SetActive(true);
                GameObject.Find("Change").gameObject.SetActive(false);
                GameObject.Find("Play").GetComponent<Button>().enabled = true;
            }
            else
            {
                GameObject.Find("Buble").GetComponent<Animator>().SetTrigger("Scale");
            }
        }
        else if(TextureAnim[2])
        {//eye
            if (PlayerPrefs.GetInt("Skin2") == 1)
            {
                GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
                GameObject.Find("Cube Panel").GetComponent<Animator>().SetTrigger("Next");
                GameObject.Find("TextName").transform.FindChild("Select").gameObject.SetActive(true);
                GameObject.Find("Play").GetComponent<Button>().enabled = true;
                GameObject.Find("Change").gameObject.SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Diamonds") >= 50)
            {
                PlayerPrefs.SetInt("Skin2", 1);
                PlayerPrefs.SetInt("Diamonds", PlayerPrefs.GetInt("Diamonds") - 50);
                GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
                GameObject.Find("Cube Panel").GetComponent<Animator>().SetTrigger("Next");
                GameObject.Find("TextName").transform.FindChild("Select").gameObject.SetActive(true);
                GameObject.Find("Change").gameObject.SetActive(false);
                GameObject.Find("Play").GetComponent<Button>().enabled = true;
            }
            else
            {
                GameObject.Find("Buble").GetComponent<Animator>().SetTrigger("Scale");
            }
        }
        else if(TextureAnim[1])
        { //evil robot
            if(PlayerPrefs.GetInt("Skin1") == 1)
            {
                GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
                GameObject.Find("Cube Panel").GetComponent<Animator>().SetTrigger("Next");
                GameObject.Find("TextName").transform.FindChild("Select").gameObject.SetActive(true);
                GameObject.Find("Play").GetComponent<Button>().enabled = true;
                GameObject.Find("Change").gameObject.SetActive(false);
            }
            else if(PlayerPrefs.GetInt("Diamonds") >= 25)
            {
                PlayerPrefs.SetInt("Skin1", 1);
                PlayerPrefs.SetInt("Diamonds", PlayerPrefs.GetInt("Diamonds") - 25);
                GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
                GameObject.Find("Cube Panel").GetComponent<Animator>().SetTrigger("Next");
                GameObject.Find("TextName").transform.FindChild("Select").gameObject.SetActive(true);
                GameObject.Find("Change").gameObject.SetActive(false);
                GameObject.Find("Play").GetComponent<Button>().enabled = true;
            }
            else
            {
                GameObject.Find("Buble").GetComponent<Animator>().SetTrigger("Scale");
            }
        }
        else if(TextureAnim[0])
        { //player robot
                GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
                GameObject.Find("Cube Panel").GetComponent<Animator>().SetTrigger("Next");
                GameObject.Find("TextName").transform.FindChild("Select").gameObject.SetActive(true);
                GameObject.Find("Play").GetComponent<Button>().enabled = true;
                GameObject.Find("Change").gameObject.SetActive(false);
        }
        else if(TextureAnim[6])
        { //zombie
            // Skin 6 is the most expensive; the same owned, buy or refuse pattern applies with a
            // price of 250.
            if(PlayerPrefs.GetInt("Skin6") == 1)
            {
                GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
                GameObject.Find("Cube Panel").GetComponent<Animator>().SetTrigger("Next");
                GameObject.Find("TextName").transform.FindChild("Select").gameObject.SetActive(true);
                GameObject.Find("Play").GetComponent<Button>().enabled = true;
                GameObject.Find("Change").gameObject.SetActive(false);
            }
            else if(PlayerPrefs.GetInt("Diamonds") >= 250)
            {
                PlayerPrefs.SetInt("Skin6",1);
                PlayerPrefs.SetInt("Diamonds", PlayerPrefs.GetInt("Diamonds") - 250);
                GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
                GameObject.Find("Cube Panel").GetComponent<Animator>().SetTrigger("Next");
                GameObject.Find("TextName").transform.FindChild("Select").gameObject.SetActive(true);
                GameObject.Find("Change").gameObject.SetActive(false);
                GameObject.Find("Play").GetComponent<Button>().enabled = true;
            }
            else
            {
                GameObject.Find("Buble").GetComponent<Animator>().SetTrigger("Scale");
            }
        }
    }
    /// <summary>
    /// Moves forward through the ring 0→1→2→3→4→5→6→0. Only the first matching branch runs, and it
    /// sets the new flag before clearing the old one, so exactly one flag stays true.
    /// </summary>
    public void NextSkin()
    {
        if (TextureAnim[5] == true)
        {
            TextureAnim[6] = true;
            // The index is saved before the coroutine restarts, so even if StartTexture is still
            // true, the restarted pass reloads this new index rather than the old one.
            PlayerPrefs.SetInt("CharacterSelect", 6);
            TextureAnim[5] = false;
        }
        else if (TextureAnim[4] == true)
        {
            TextureAnim[5] = true;
            PlayerPrefs.SetInt("CharacterSelect", 5);
            TextureAnim[4] = false;
        }
        else if (TextureAnim[3] == true)
        {
            TextureAnim[4] = true;
            PlayerPrefs.SetInt("CharacterSelect", 4);
            TextureAnim[3] = false;
        }
        else if (TextureAnim[2] == true)
        {
            TextureAnim[3] = true;
            PlayerPrefs.SetInt("CharacterSelect", 3);
            TextureAnim[2] = false;
        }
        else if (TextureAnim[1] == true)
        {
            TextureAnim[2] = true;
            PlayerPrefs.SetInt("CharacterSelect", 2);
            TextureAnim[1] = false;
        }
        else if (TextureAnim[0] == true)
        {
            TextureAnim[1] = true;
            PlayerPrefs.SetInt("CharacterSelect", 1);
            TextureAnim[0] = false;
        }
        else if (TextureAnim[6] == true)
        {
            // Wraps from the last skin back to the free default skin 0.
            TextureAnim[0] = true;
            PlayerPrefs.SetInt("CharacterSelect", 0);
            TextureAnim[6] = false;
        }

        // Stopping and restarting drops the loop still playing the old skin's frames; the new run
        // enters only the while loop for the new flag.
        StopCoroutine("changeTexture");
        StartCoroutine("changeTexture");

    }
    /// <summary>
    /// Steps backward through the same ring as NextSkin: 6→5→4→3→2→1→0→6. Like NextSkin, it keeps
    /// exactly one flag true, saves the index and restarts the animation.
    /// </summary>
    public void PreviousSkin()
    {
        if (TextureAnim[5] == true)
        {
            TextureAnim[4] = true;
            PlayerPrefs.SetInt("CharacterSelect", 4);
            TextureAnim[5] = false;
        }
        else if (TextureAnim[0] == true)
        {
            // From skin 0 the previous skin is 6, mirroring the wrap in NextSkin.
            TextureAnim[6] = true;
            PlayerPrefs.SetInt("CharacterSelect", 6);
            TextureAnim[0] = false;
        }
        else if (TextureAnim[1] == true)
        {
            TextureAnim[0] = true;
            PlayerPrefs.SetInt("CharacterSelect", 0);
            TextureAnim[1] = false;
        }
        else if (TextureAnim[2] == true)
        {
            TextureAnim[1] = true;
            PlayerPrefs.SetInt("CharacterSelect", 1);
            TextureAnim[2] = false;
        }
        else if (TextureAnim[3] == true)
        {
            TextureAnim[2] = true;
            PlayerPrefs.SetInt("CharacterSelect", 2);
            TextureAnim[3] = false;
        }
        else if (TextureAnim[4] == true)
        {
            TextureAnim[3] = true;
            PlayerPrefs.SetInt("CharacterSelect", 3);
            TextureAnim[4] = false;
        }
        else if (TextureAnim[6] == true)
        {
            TextureAnim[5] = true;
            PlayerPrefs.SetInt("CharacterSelect", 5);
            TextureAnim[6] = false;
        }

        StopCoroutine("changeTexture");
        StartCoroutine("changeTexture");

    }

    /// <summary>
    /// A two-phase coroutine. The first run loads the saved skin index and hands off to a fresh
    /// run. Every later run stays in the one while loop whose flag is true, cycling that skin's
    /// frames until StopCoroutine ends it.
    /// </summary>
    IEnumerator changeTexture()
    {
        // Only true on the run started from Awake, or on a restart that happens within its 0.01 s
        // wait.
        if (StartTexture == true)
        {
            for (int i = 0; i < TextureAnim.Length; i++)
            {
                TextureAnim[i] = false;
            }
            // The saved value must be 0 to 6. On a first launch the key is missing, GetInt returns
            // 0 and skin 0 is shown. A value outside that range throws IndexOutOfRangeException
            // and the animation never starts.
            TextureAnim[PlayerPrefs.GetInt("CharacterSelect")] = true;
            // After the short wait, the flag is cleared and a new run is started by name; that run
            // takes the else branch, and this one ends here, so only one animation loop is ever
            // active.
            yield return new WaitForSeconds(0.01f);
            StartTexture = false;
            StartCoroutine("changeTexture");
        }

        else
        {
            // The loops are tested in index order, and all but the one whose flag is true are
            // skipped, so the run stays in the active skin's loop.
            while (TextureAnim[0] == true)
            {
                // Leaves only Powers[0] true: every pass clears an entry, and setting index 0
                // again inside the loop keeps it true even after the pass that clears it.
                for (int i = 0; i < Powers.Length; i++)
                {
                    Powers[i] = false;
                    Powers[0] = true;
                }
                // One Robot cycle takes 0.6 + 0.8 + 0.8 = 2.2 s. Each frame appears only after its
                // wait, so the previous texture stays visible for the first 0.6 s after a switch.
                yield return new WaitForSeconds(0.6f);
                GetComponent<MeshRenderer>().material.mainTexture = Robot[0];
                yield return new WaitForSeconds(0.8f);
                GetComponent<MeshRenderer>().material.mainTexture = Robot[1];
                yield return new WaitForSeconds(0.8f);
                GetComponent<MeshRenderer>().material.mainTexture = Robot[2];
            }
            while (TextureAnim[1] == true)
            {
                for (int i = 0; i < Powers.Length; i++)
                {
                    Powers[i] = false;
                    Powers[1] = true;
                }
                // Five frames at 0.13 s each give a 0.65 s cycle, the fastest animation here.
                yield return new WaitForSeconds(0.13f);
                GetComponent<MeshRenderer>().material.mainTexture = EvilRobot[0];
                yield return new WaitForSeconds(0.13f);
                GetComponent<MeshRenderer>().material.mainTexture = EvilRobot[1];
                yield return new WaitForSeconds(0.13f);
                GetComponent<MeshRenderer>().material.mainTexture = EvilRobot[2];
                yield return new WaitForSeconds(0.13f);
                GetComponent<MeshRenderer>().material.mainTexture = EvilRobot[3];
                yield return new WaitForSeconds(0.13f);
                GetComponent<MeshRenderer>().material.mainTexture = EvilRobot[4];
            }
            while (TextureAnim[2] == true)
            {
                for (int i = 0; i < Powers.Length; i++)
                {
                    Powers[i] = false;
                    Powers[2] = true;
                }
                // Seven frames at 0.3 s each give a 2.1 s cycle; EyeTexures must hold at least
                // seven textures.
                yield return new WaitForSeconds(0.3f);
                GetComponent<MeshRenderer>().material.mainTexture = EyeTexures[0];
                yield return new WaitForSeconds(0.3f);
                GetComponent<MeshRenderer>().material.mainTexture = EyeTexures[1];
                yield return new WaitForSeconds(0.3f);
                GetComponent<MeshRenderer>().material.mainTexture = EyeTexures[2];
                yield return new WaitForSeconds(0.3f);
                GetComponent<MeshRenderer>().material.mainTexture = EyeTexures[3];
                yield return new WaitForSeconds(0.3f);
                GetComponent<MeshRenderer>().material.mainTexture = EyeTexures[4];
                yield return new WaitForSeconds(0.3f);
                GetComponent<MeshRenderer>().material.mainTexture = EyeTexures[5];
                yield return new WaitForSeconds(0.3f);
                GetComponent<MeshRenderer>().material.mainTexture = EyeTexures[6];
            }
            while (TextureAnim[3] == true)
            {
                for (int i = 0; i < Powers.Length; i++)
                {
                    Powers[i] = false;
                    Powers[3] = true;
                }
                // The two smile frames alternate every 0.4 s, so each cycle takes 0.8 s.
                yield return new WaitForSeconds(0.4f);
                GetComponent<MeshRenderer>().material.mainTexture = SmileTexures[0];
                yield return new WaitForSeconds(0.4f);
                GetComponent<MeshRenderer>().material.mainTexture = SmileTexures[1];
            }
            while (TextureAnim[4] == true)
            {
                for (int i = 0; i < Powers.Length; i++)
                {
                    Powers[i] = false;
                    Powers[4] = true;
                }
                // A 0.6 s lead-in, five 0.23 s steps and the 0.5 s hold below make each Alein
                // cycle 2.25 s. Frame 5 is the last one set, so it stays visible through that
                // hold.
                yield return new WaitForSeconds(0.6f);
                GetComponent<MeshRenderer>().material.mainTexture = Alein[0];
                yield return new WaitForSeconds(0.23f);
                GetComponent<MeshRenderer>().material.mainTexture = Alein[1];
                yield return new WaitForSeconds(0.23f);
                GetComponent<MeshRenderer>().material.mainTexture = Alein[2];
                yield return new WaitForSeconds(0.23f);
                GetComponent<MeshRenderer>().material.mainTexture = Alein[3];
                yield return new WaitForSeconds(0.23f);
                GetComponent<MeshRenderer>().material.mainTexture = Alein[4];
                yield return new WaitForSeconds(0.23f);
                GetComponent<MeshRenderer>().material.mainTexture = Alein[5];

                // This trailing wait leaves the last alien frame on screen before the loop
                // condition is checked again.
                yield return new WaitForSeconds(0.5f);

            }
            while (TextureAnim[5] == true)
            {
                for (int i = 0; i < Powers.Length; i++)
                {
                    Powers[i] = false;
                    Powers[5] = true;
                }
                // The two EvilSkull frames alternate every 0.33 s, for a 0.66 s cycle.
                yield return new WaitForSeconds(0.33f);
                GetComponent<MeshRenderer>().material.mainTexture = EvilSkull[0];
                yield return new WaitForSeconds(0.33f);
                GetComponent<MeshRenderer>().material.mainTexture = EvilSkull[1];
            }
            while (TextureAnim[6] == true)
            {
                for (int i = 0; i < Powers.Length; i++)
                {
                    Powers[i] = false;
                    Powers[6] = true;
                }
                // The slowest loop: the two Zombie frames alternate every 1.2 s, for a 2.4 s
                // cycle.
                yield return new WaitForSeconds(1.2f);
                GetComponent<MeshRenderer>().material.mainTexture = Zombie[0];
                yield return new WaitForSeconds(1.2f);
                GetComponent<MeshRenderer>().material.mainTexture = Zombie[1];
            }
        }
    }
}
