// Stand-in for the touch-control kit (CFInput, TouchController, TouchZone): there is no
// touch screen here, so the host presses and releases a controller's zones, and keys and virtual
// buttons come from the engine stand-in's input (Engine.PressKey / PressButton).
using UnityEngine;

public static class CFInput
{
    public static bool GetKeyDown(KeyCode key) => Engine.pressed.Contains(key);
    public static bool GetButtonDown(string buttonName) => Engine.pressed.Contains(buttonName);
}

public class TouchController : MonoBehaviour
{
    public TouchZone[] touchZones = new TouchZone[0];

    public TouchZone GetZone(int id) => touchZones[id];
}

/// <summary>One finger at a time: pressed from the frame after Press until the frame after Release.</summary>
public class TouchZone
{
    const float TapTime = 0.3f;
    int pressFrame, releaseFrame;
    bool down;

    // The host's side: the press or release takes effect in the next frame.
    public void Press() { down = true; pressFrame = Engine.frame + 1; releaseFrame = int.MaxValue; }
    public void Release() { if (down) releaseFrame = Engine.frame + 1; down = false; }

    public bool UniPressed() => pressFrame > 0 && Engine.frame >= pressFrame && Engine.frame < releaseFrame;
    public bool JustUniPressed() => pressFrame > 0 && Engine.frame == pressFrame;
    public bool JustTapped() => Engine.frame == releaseFrame && (releaseFrame - pressFrame) / 60f < TapTime;
}
