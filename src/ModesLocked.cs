/*
 * Each frame, shows or hides this level button's "Locked" child by comparing a level number with
 * the "LvlUnlocked" pref. Once a button is unlocked it is made interactable; this script never
 * makes it non-interactable.
 */
using UnityEngine;
using UnityEngine.UI;

public class ModesLocked : MonoBehaviour {

    void Update() {
        if (gameObject.name != "Extreme Level") {
            // The level number is the name from its fifth character onward. int.Parse throws if
            // that part is not an integer.
            int levelNumber = int.Parse(gameObject.name.Substring(4));
            // For example, with LvlUnlocked at 3, levels 1 to 3 are open and level 4 is locked.
            if (levelNumber >= PlayerPrefs.GetInt("LvlUnlocked") + 1) {
                gameObject.transform.FindChild("Locked").gameObject.SetActive(true);
            }
            else {
                gameObject.transform.FindChild("Locked").gameObject.SetActive(false);
                GetComponent<Button>().interactable = true;
            }
        }
        else {

            // The "Extreme Level" button opens only once LvlUnlocked reaches 17.
            if (PlayerPrefs.GetInt("LvlUnlocked") >= 17) {
                gameObject.transform.FindChild("Locked").gameObject.SetActive(false);
                GetComponent<Button>().interactable = true;
            }
            else {
                gameObject.transform.FindChild("Locked").gameObject.SetActive(true);
            }
        }
    }
}
