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
        if (ctrl != null) {
            TouchZone jump = ctrl.GetZone(ZONE_JUMP);
            TouchZone gravity = ctrl.GetZone(ZONE_GRAVITY);
            TouchZone special = ctrl.GetZone(ZONE_SPECIAL);
            TouchZone drop = ctrl.GetZone(ZONE_DROP);
            TouchZone boost = ctrl.GetZone(ZONE_BOOST);
            TouchZone pause = ctrl.GetZone(ZONE_PAUSE);
            if (gravity.JustTapped()) {
                GameObject[] obj = GameObject.FindGameObjectsWithTag("Player");
                foreach (GameObject objs in obj) {
                    objs.gameObject.GetComponent<PlayerMovement>().gravity();
                }
            }
            if (special.JustUniPressed()) {
                Vector2 uniPos = special.GetUniStartPos(TouchCoordSys.LEFT_BOTTOM);
                GameObject[] obj = GameObject.FindGameObjectsWithTag("Player");
                foreach (GameObject objs in obj) {
                    objs.gameObject.GetComponent<PlayerMovement>().StartDrop();
                }
            }
            if (drop.JustTapped()) {
                Vector2 tapPos = drop.GetTapPos();

                GameObject[] obj = GameObject.FindGameObjectsWithTag("Player");
                foreach (GameObject objs in obj) {
                    objs.gameObject.GetComponent<PlayerMovement>().StartDrop();
                }
            }
            if (boost.UniPressed()) {
                float multiDur = boost.GetMultiTouchDuration();
                Vector2 multiPos = boost.GetMultiPos();
                Vector2 multiDelta = boost.GetMultiDragDelta();
                Vector2 multiDeltaRel = boost.GetMultiDragDelta(true);

                GameObject[] obj = GameObject.FindGameObjectsWithTag("Player");
                foreach (GameObject objs in obj) {
                    objs.gameObject.GetComponent<PlayerMovement>().boost=true;

                }
            }
            if (pause.JustUniPressed()) {
                Vector2 DragStart = pause.GetUniStartPos(TouchCoordSys.LEFT_BOTTOM);
                InputSimulator.SimulateKeyPress(VirtualKeyCode.ESCAPE);
            }
        }
    }
}
