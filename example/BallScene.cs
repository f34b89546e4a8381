using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>Scene 1, the ball game, as design.md section 6 lists it.</summary>
static class BallScene
{
    public static void Make()
    {
        Obj("Main Camera", tag: "MainCamera", z: -10).With<Camera>().With<AudioSource>();
        float halfWidth = 5f * Screen.width / Screen.height;
        new GameObject("Left", typeof(RectTransform)).transform.position = new Vector3(-halfWidth, 0, 0);
        new GameObject("Right", typeof(RectTransform)).transform.position = new Vector3(halfWidth, 0, 0);
        new GameObject("Top", typeof(RectTransform)).transform.position = new Vector3(0, 5, 0);
        new GameObject("Down", typeof(RectTransform)).transform.position = new Vector3(0, -5, 0);
        Obj("SpawnSpikes").Add<SpawnSpikes>();
        Object.Instantiate(Resources.Load("Ball Player") as GameObject).name = "Ball Player";
        Object.Instantiate(Resources.Load("Ball Player") as GameObject).name = "Ball Player (1)";
        // Untagged: EndMousePosition sends back every Spike-tagged object through its SpikeMove, which the
        // bouncing ball has not, so a Spike tag here would stop every connection with an exception.
        Obj("Spike Ball").With<Rigidbody2D>().With<PolygonCollider2D>(c => c.enabled = false).Add<SpikeBounce>();
        Obj("2").Add<DragLineRender>();
        GameObject gui = Obj("GUI Settings");
        Obj("Score Points", gui).With<Text>(t => t.text = "0").Add<ScoreUpdate>();
        Obj("Restart", Obj("Retry Panel", gui, on: false)).With<BoxCollider>().Add<RestartButton>();
    }
}
