/*
 * At start, reparents outline objects under the scene object named GameObject, and everything else
 * under the HexagonCube(Clone) that GameObject.Find returns.
 */
using UnityEngine;

public class ChildOfBox : MonoBehaviour {

    void Start ()
    {
        GameObject goEQ = GameObject.Find("GameObject");

        GameObject goBox = GameObject.Find("HexagonCube(Clone)");


        if (gameObject.name == "Box Outline" || gameObject.name == "Box Outline(Clone)")
        {
            transform.parent = goEQ.transform;
        }
        else
        {
            transform.parent = goBox.transform;
        }
    }
}
