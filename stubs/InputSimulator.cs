// Stand-in for WindowsInput's InputSimulator: a simulated key press reaches the engine stand-in's input
// in the next frame (CFInput.GetKeyDown), instead of the operating system.
using UnityEngine;

namespace WindowsInput
{
    public enum VirtualKeyCode { ESCAPE }

    public static class InputSimulator
    {
        public static void SimulateKeyPress(VirtualKeyCode keyCode)
        {
            Engine.PressKey(KeyCode.Escape);
            Engine.Print("[input] simulated key press " + keyCode);
        }
    }
}
