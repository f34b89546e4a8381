/*
 * Moves the object to the pointer's world position each frame, flattened to z 0.
 */
using UnityEngine;

public class DragLineRender : MonoBehaviour {

    void Update()
    {
        Vector3 touchPosition = Input.mousePosition;
        touchPosition = Camera.main.ScreenToWorldPoint(touchPosition);
        touchPosition.z = 0;
        transform.position = touchPosition;
    }
}
