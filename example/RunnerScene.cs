/*
 * Builds the runner scene from code. Make creates the objects in a fixed order and keeps the
 * camera's gamemanager, so that objects made later can be stored in its fields. It leaves level
 * 1's section and the GUI tree to Section and Gui. Skins fills a TexAnimHandler with named blank
 * textures and is shared with the GameAssets prefabs. Many objects start inactive or with their
 * scripts disabled.
 */
using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>Scene 0, the runner, as design.md section 5 lists it: the objects that the scripts look
/// up or that carry a script, in the order the engine would load them. Art is blank.</summary>
static class RunnerScene
{
    public static void Make()
    {
        Obj("Setup").Add<DontDestroySetUP>();

        // The music clip is loaded while the scene is built, so the assets must already be
        // registered, as Host.Register does before Program loads a scene.
        GameObject camera = Obj("Main Camera", tag: "MainCamera", z: -10)
            .With<Camera>().With<AudioSource>(a => a.clip = Resources.Load("Blue Groove Deluxe - BlueFoxMusic") as AudioClip)
            .With<Animator>().With<CameraFilterPack_Blur_Bloom>().With<PlayerPower>();
        // Add returns the component rather than the object, which keeps manager at hand for
        // Cubes2DFx, CubesFx and MobileControls below.
        gamemanager manager = camera.Add<gamemanager>();
        Obj("Camera", camera);

        // The setters turn off the Animator and PlayerMovement right after AddComponent, so the
        // player starts with both disabled.
        Obj("Player", tag: "Player", x: -1.1f, y: 0.5f, z: 2).With<Rigidbody>().With<BoxCollider>().With<MeshRenderer>()
            .With<Animator>(a => a.enabled = false).With<PlayerMovement>(p => { p.enabled = false; p.EvilLaugh = Clip("EvilLaugh", 1); }).With<TexAnimHandler>(Skins);

        Obj("BoostFx", Obj("Boost"), on: false).Add<AutomaticRotare>();
        // This starting floor cube is named like a spawned clone and keeps its Forwardpush
        // disabled.
        Obj("MusicCube(Clone)", tag: "Floor", y: -2, z: 2).With<Rigidbody>(r => r.useGravity = false).With<BoxCollider>()
            .With<MeshRenderer>().With<ObstacleCube>().With<Forwardpush>(f => f.enabled = false);
        Obj("Spectrum").With<Spectrum>(s => s.enabled = false).With<PositionSpectrum>();

        // Every background gets a MeshRenderer and BgCubes. Only ColorBG gets three textures, and
        // the early return gives only BgObj its two start colours, two textures and scroll, so
        // Bg_1 and Bg Dots keep the defaults.
        foreach (string bg in new[] { "Bg_1", "ColorBG", "Bg Dots", "BgObj" })
            Obj(bg).With<MeshRenderer>().Add<BgCubes>(b =>
            {
                if (bg == "ColorBG") b.ColorBgs = Blank("ColorBgs", 3);
                if (bg != "BgObj") return;
                b.startCol = new[] { new Color(0.2f, 0.8f, 1), new Color(1, 0.3f, 0.8f) };
                b.BgsObj = Blank("BgsObj", 2);
                b.scroll = true;
            });

        GameObject stuff = Obj("Stuff");
        Obj("Boost Particles", stuff, on: false).Add<detachParent>();
        Obj("GravityUp", stuff, on: false).Add<DisableAtStart>();
        Obj("GravityDown", stuff, on: false).Add<DisableAtStart>();
        manager.Cubes2DFx = Obj("Cubes2DFx", stuff, on: false);
        manager.CubesFx = Obj("CubesFx", stuff);

        GameObject levels = Obj("LvlsHolder", z: 2);
        for (int n = 1; n <= 16; n++)
        {
            GameObject level = Obj(n.ToString(), levels, on: false).With<Rigidbody>(r => r.useGravity = false)
                .With<Forwardpush>(f => f.forwardMovementSpeed = -9).With<EnableChildTime>();
            Obj("Percent", level, on: false).With<Text>().Add<Countdown>();
            if (n == 1) Section(Obj("Section", level, on: false));
            Obj("FinishLine", level, x: 200).Add<BoxCollider>();
        }

        Gui(Obj("GUI Settings"));

        manager.MobileControls = Obj("MobileControls", on: false);
        // The controller gets six zones, so the host's touch command accepts 0 to 5.
        // MobileControlInput is pointed at this same controller.
        TouchController touch = manager.MobileControls.Add<TouchController>(t => t.touchZones = new[] { new TouchZone(), new TouchZone(), new TouchZone(), new TouchZone(), new TouchZone(), new TouchZone() });
        manager.MobileControls.Add<MobileControlInput>(m => m.ctrl = touch);

        Obj("BackRemover", x: -6).Add<BoxCollider>();
        Obj("GameObject");
        Obj("HexagonCube(Clone)");
        Obj("Box Outline").Add<ChildOfBox>();
        Obj("Box").Add<ChildOfBox>();
    }

    /// <summary>
    /// Each array is named after its field and index, so Robot holds Robot 0 to Robot 2 and
    /// EyeTexures holds seven frames.
    /// </summary>
    public static void Skins(TexAnimHandler t)
    {
        t.Robot = Blank("Robot", 3);
        t.EvilRobot = Blank("EvilRobot", 5);
        t.EyeTexures = Blank("EyeTexures", 7);
        t.SmileTexures = Blank("SmileTexures", 2);
        t.Alein = Blank("Alein", 6);
        t.EvilSkull = Blank("EvilSkull", 2);
        t.Zombie = Blank("Zombie", 2);
    }

    /// <summary>Level 1's second child: the gate with its portal and electricity, a charger, a robot
    /// and the UFO, turned on 8.8 s into the level.</summary>
    static void Section(GameObject section)
    {
        // The gate, charger, robot and UFO sit at local x 100, 110, 120 and 130 within the
        // section.
        GameObject gate = Obj("Gate", section, x: 100);
        GameObject portal = Obj("Portal 1", gate, y: 1).With<portal>().With<BoxCollider>();
        Obj("PortalBtn", portal);
        Obj("PortalBtnON", portal, on: false);
        Obj("Tutorial", portal, on: false);
        Obj("End", Obj("LineWaveform", portal));
        Obj("Electricity", gate, tag: "Obstacle", x: 2).Add<BoxCollider>();

        Obj("Charger", section, x: 110, y: 0.5f).With<BoostAI>().With<Rigidbody>().With<BoxCollider>().Add<TrailRenderer>(t => t.enabled = false);
        // PositionStart gets the range 0.2 to 1.5.
        Obj("Roboto(Clone)", section, tag: "Cubes2", x: 120).With<Rigidbody>().With<BoxCollider>().With<EnemyMovement>()
            .Add<PositionStart>(p => { p.min = 0.2f; p.max = 1.5f; });

        GameObject ufo = Obj("UFO Plane", section, x: 130, y: 1).With<UfoAnimate>(u => u.Ufo = Blank("Ufo", 7)).With<MeshRenderer>()
            .With<CapsuleCollider>(c => c.enabled = false);
        GameObject teleport = Obj("UfoTeleport", ufo).With<SpriteRenderer>().With<BoxCollider>();
        Obj("Suck", teleport).Add<ParticleSystem>();
        Obj("fx", ufo);
        Obj("Line", ufo);
    }

    static void Gui(GameObject gui)
    {
        GameObject menu = Obj("Main Menu", gui, on: false).With<Animator>(a => a.enabled = false);
        GameObject tutorial = Obj("Tutorial", menu, on: false).With<Animator>().With<Tutorial>();
        Obj("Tutorial", Obj("Tutorial Bubble", tutorial)).Add<Text>();
        Obj("Play", menu).Add<Button>();
        // Makes seventeen buttons: Lvl 1 to Lvl 16, then Extreme Level for n = 17. Each starts not
        // interactable and has an inactive Locked child.
        for (int n = 1; n <= 17; n++)
        {
            GameObject lvl = Obj(n < 17 ? "Lvl " + n : "Extreme Level", menu).With<Button>(b => b.interactable = false).With<ModesLocked>();
            Obj("Locked", lvl, on: false);
        }
        Obj("Diamonds", menu).With<Text>().Add<DiamondsValue>();
        Obj("Lock", Obj("Buble", Obj("Cube Panel", menu).With<Animator>()).With<Animator>(), on: false);
        Obj("Bubble Text", menu).Add<Text>();
        GameObject name = Obj("TextName", menu);
        Obj("Text", Obj("Change", name)).Add<Text>();
        Obj("Select", name, on: false);

        GameObject power = Obj("Power Bar", gui, on: false).With<Image>().With<UIBars>();
        // Six inactive numbered children are followed by an active Heart 2.
        for (int n = 1; n <= 6; n++) Obj(n.ToString(), power, on: false);
        Obj("Heart 2", power);

        Obj("Pause Button", gui, on: false);
        Obj("GetReady", gui, on: false).Add<DisableAtStart>();
        Obj("Controls Tutorial", gui, on: false);

        // Three ScoreUpdate texts are made: the live score starting at "0", the best score under
        // an inactive high-score panel, and the percentage on the retry panel.
        GameObject score = Obj("Score", gui, on: false);
        Obj("Score Points", score).With<Text>(t => t.text = "0").Add<ScoreUpdate>();
        Obj("Best", Obj("HighScorePanel", score, on: false)).With<Text>().Add<ScoreUpdate>();

        Obj("ProgressBar", gui, on: false).With<Image>().Add<FinishDist>();

        GameObject retry = Obj("Retry Panel", gui, on: false);
        Obj("Txt1", Obj("Retry Button", retry)).Add<Text>(t => t.text = "Retry");
        GameObject title = Obj("Title", retry).With<Text>(t => t.text = "Game Over");
        Obj("Image (2)", Obj("Skull", title).With<Image>()).Add<Image>();
        Obj("Percentage", retry, on: false).With<Text>().Add<ScoreUpdate>();
    }
}
