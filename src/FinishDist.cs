/*
 * While the "GameOver" pref is 0, fills a UI Image according to how far the "Player" has closed
 * the horizontal gap to "FinishLine". The starting gap is captured on the first update after each
 * enable.
 */
using UnityEngine;
using UnityEngine.UI;

public class FinishDist : MonoBehaviour {

    public float Distance;
    public float DistanceStart;
    bool once;

    void OnEnable() {
        once = true;

    }
    void Update() {
        if (PlayerPrefs.GetInt("GameOver") == 0) {
            Vector2 A = new Vector2(GameObject.Find("Player").transform.position.x, 0);
            Vector2 B = new Vector2(GameObject.Find("FinishLine").transform.position.x, 0);

            if (once) {
                DistanceStart = Vector2.Distance(A, B);
                once = false;
            }

            Distance = Vector2.Distance(A, B);
            // For example, a start gap of 101 and a current gap of 51 give -51/100 + 1 = 0.49. A
            // gap of 1 gives a full bar.
            GetComponent<Image>().fillAmount = Distance * -1f / (DistanceStart - 1f) + 1f;
        }
    }
}
