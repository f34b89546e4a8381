/*
 * Steps a tutorial speech bubble through a fixed sequence of lines, one line per call to Next,
 * using the bubble's current text as the only record of progress. Each call also fires the
 * player's "Next" animation trigger. The first and last steps switch the animators of this object,
 * the player, the main menu tutorial and the camera on or off.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tutorial : MonoBehaviour
{
    public void Next()
    {
        GameObject.Find("Player").GetComponent<Animator>().SetTrigger("Next");
        var text = transform.FindChild("Tutorial Bubble").transform.FindChild("Tutorial").gameObject;

        // An empty bubble or the closing "Enjoy!" starts the sequence again, and any text not
        // matched below leaves it unchanged. The strings must match exactly, including the line
        // break in the last tip.
        if (text.GetComponent<Text>().text == string.Empty || text.GetComponent<Text>().text == "Enjoy!")
        {
            GetComponent<Animator>().enabled = true;
            GameObject.Find("Player").GetComponent<Animator>().enabled = true;
            GameObject.Find("Main Menu").transform.FindChild("Tutorial").GetComponent<Animator>().SetTrigger("On");
            text.GetComponent<Text>().text = "i'm Mr . Dubstep";
            GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("Skins");
        }
        else if (text.GetComponent<Text>().text == "i'm Mr . Dubstep")
        {
            text.GetComponent<Text>().text = "Jump on Obstacles and Dont fall!";
        }
        else if (text.GetComponent<Text>().text == "Jump on Obstacles and Dont fall!")
        {
            text.GetComponent<Text>().text = "Here you can change player";
        }
        else if (text.GetComponent<Text>().text == "Here you can change player")
        {
            text.GetComponent<Text>().text = "See Extras and informations there";
        }
        else if (text.GetComponent<Text>().text == "See Extras and informations there")
        {
            text.GetComponent<Text>().text = "Switch gravity, boost and jump \n with buttons!";
        }
        else if (text.GetComponent<Text>().text == "Switch gravity, boost and jump \n with buttons!")
        {
            GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
            GameObject.Find("Player").GetComponent<Animator>().enabled = false;
            text.GetComponent<Text>().text = "Enjoy!";
            GetComponent<Animator>().SetTrigger("Off");
        }
    }
}
