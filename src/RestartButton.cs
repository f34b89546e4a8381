/*
 * Reloads the current scene when this object's collider is clicked.
 */
using UnityEngine;

public class RestartButton : MonoBehaviour
{
    void OnMouseDown()
    {
        Application.LoadLevel(Application.loadedLevel);
    }
}
