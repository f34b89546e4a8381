/*
 * While GameOver is 0, eases this Image's fill toward full, closing 0.3 × deltaTime of the
 * remaining gap each frame.
 */
using UnityEngine;

public class UIBars : MonoBehaviour
{
    void Update()
    {
        if (PlayerPrefs.GetInt("GameOver") == 0)
        if (GetComponent<UnityEngine.UI.Image>().fillAmount < 1)
        {
            GetComponent<UnityEngine.UI.Image>().fillAmount = Mathf.Lerp(GetComponent<UnityEngine.UI.Image>().fillAmount, 1, Time.deltaTime * 0.3f);
        }
    }

}
