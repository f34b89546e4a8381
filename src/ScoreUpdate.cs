/*
 * Clears the stored score on awake, then each frame writes a stored value into this object's Text,
 * chosen by the object's name.
 */
using UnityEngine;
using UnityEngine.UI;


public class ScoreUpdate : MonoBehaviour
{
    void Awake()
    {
        PlayerPrefs.SetInt("Score", 0);
    }

    // Update is called once per frame
    void Update ()
    {
        if(gameObject.name == "Percentage")
        {
            GetComponent<Text>().text = PlayerPrefs.GetInt("PercentageInt" ).ToString() + "%";
        }
        else
        if (gameObject.name == "Score Points")
        {
            GetComponent<Text>().text = PlayerPrefs.GetInt("Score") + "";
        }
        else
        if (PlayerPrefs.GetInt("LvlSelected") == 0)
        {
            GetComponent<Text>().text = "Best " + PlayerPrefs.GetInt("HighScore").ToString();
        }
        else
        {
            GetComponent<Text>().text = "Extreme " + PlayerPrefs.GetInt("HighScoreX").ToString();
        }
    }
}
