/*
 * Polls the TouchController's zones each frame and turns them into actions on the PlayerMovement
 * of every "Player"-tagged object. The pause zone is instead sent as a simulated Escape key press.
 * The ZONE_ constants are the indices passed to GetZone; ZONE_JUMP is not read here.
 */
using UnityEngine;
using WindowsInput;


public class MobileControlInput : MonoBehaviour {
    public const int ZONE_JUMP = 0;
    public const int ZONE_GRAVITY = 1;
    public const int ZONE_SPECIAL = 2;
    public const int ZONE_DROP = 3;
    public const int ZONE_BOOST = 4;
    public const int ZONE_PAUSE = 5;

    public TouchController ctrl;

    void Update() {
        // With no controller assigned, no touch input is read at all.
        if (ctrl != null) {
            TouchZone gravity = ctrl.GetZone(ZONE_GRAVITY);
            TouchZone special = ctrl.GetZone(ZONE_SPECIAL);
            TouchZone drop = ctrl.GetZone(ZONE_DROP);
            TouchZone boost = ctrl.GetZone(ZONE_BOOST);
            TouchZone pause = ctrl.GetZone(ZONE_PAUSE);
            if (gravity.JustTapped()) {
                GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
                foreach (GameObject player in players) {
                    player.GetComponent<PlayerMovement>().gravity();
                }
            }
            // The special and drop zones both call StartDrop. Special fires on JustUniPressed and
            // drop fires on JustTapped.
            if (special.JustUniPressed()) {
                GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
                foreach (GameObject player in players) {
                    player.GetComponent<PlayerMovement>().StartDrop();
                }
            }
            if (drop.JustTapped()) {
                GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
                foreach (GameObject player in players) {
                    player.GetComponent<PlayerMovement>().StartDrop();
                }
            }
            // UniPressed is checked every frame, so boost is set while the zone is held. This
            // script only ever sets it to true.
            if (boost.UniPressed()) {
                GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
                foreach (GameObject player in players) {
                    player.GetComponent<PlayerMovement>().boost=true;

                }
            }
            if (pause.JustUniPressed()) {
                // The simulated key press reaches whatever reads a physical Escape key, so touch
                // pause and keyboard pause share one path.
                InputSimulator.SimulateKeyPress(VirtualKeyCode.ESCAPE);
            }
        }
    }
}
