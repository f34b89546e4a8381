// Stand-ins for the phone's vibrator (VibrationManager) and the camera effect
// CameraFilterPack_Blur_Bloom (a renderer effect): no device or renderer here, so the vibrator prints
// and the effect keeps its Amount and Glow.
using UnityEngine;

public static class VibrationManager
{
    public static void Vibrate(long milliseconds) => Engine.Print("[device] the phone would vibrate for " + milliseconds + " ms");
}

public class CameraFilterPack_Blur_Bloom : MonoBehaviour
{
    public float Amount;
    public float Glow;
}
