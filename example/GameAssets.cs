/*
 * Registers everything that scripts fetch by name. Inside one Engine.Build call it builds objects
 * and hands each to Prefab once its children and components are in place. After that call it adds
 * two materials and a set of blank audio clips. Prefab keys each object by its own name, so the
 * names passed to Obj are the lookup keys. Obstacle gives spawned pieces a disabled ten-second
 * DestroyObjectSec.
 */
using UnityEngine;
using static Build;

/// <summary>What the scripts load with Resources.Load, for both scenes (design.md sections 5 and 6):
/// prefabs outside any scene, two materials and blank clips.</summary>
static class GameAssets
{
    public static void Register()
    {
        Engine.Build(() =>
        {
            // Shot carries the Spike tag and gets the same seven skin arrays as the player through
            // RunnerScene.Skins, so its TexAnimHandler finds them filled.
            Prefab(Obj("Shot", tag: "Spike").With<Rigidbody>(r => r.useGravity = false).With<MeshRenderer>().With<BoxCollider>()
                .With<TexAnimHandler>(RunnerScene.Skins));
            // EyeClone and Player2 are built like the scene's Player, but their PlayerMovement
            // stays enabled, because this setter only sets the laugh clip.
            foreach (string name in new[] { "EyeClone", "Player2" })
                Prefab(Obj(name, tag: "Player").With<Rigidbody>().With<BoxCollider>().With<MeshRenderer>().With<Animator>()
                    .With<PlayerMovement>(p => p.EvilLaugh = Clip("EvilLaugh", 1)).With<TexAnimHandler>(RunnerScene.Skins));

            // The crash effect gets an inactive child tagged Obstacle before it is registered, so
            // the registered object already has that child.
            GameObject crash = Obj("CrashParticles").With<DestroyObjectSec>();
            Obj("Obstacle", crash, on: false, tag: "Obstacle").Add<BoxCollider>();
            Prefab(crash);
            foreach (string name in new[] { "ExplodeFx", "CircleParticles", "UfoEnterance", "CubeOutline", "Ball Outline" })
                Prefab(Obj(name).With<DestroyObjectSec>());
            Prefab(Obj("EqulizerBomb").With<DestroyObjectSec>().With<ranPos>());

            // The three music cubes are floor pieces: tagged Floor, not pulled by gravity, and
            // passed through Obstacle so they carry the disabled timer.
            foreach (string name in new[] { "MusicCube", "MusicCubeTop", "MusicCubeTop2" })
                Prefab(Obstacle(Obj(name, tag: "Floor").With<Rigidbody>(r => r.useGravity = false).With<BoxCollider>().With<MeshRenderer>()
                    .With<ObstacleCube>()));
            Prefab(Obstacle(Obj("Piramid3D").With<MeshRenderer>().With<BoxCollider>().With<ObstacleCube>()));
            GameObject circle = Obstacle(Obj("Circle3D").With<MeshRenderer>().With<BoxCollider>().With<ObstacleCube>());
            Obj("Obstacle", circle, tag: "Obstacle").Add<BoxCollider>();
            Prefab(circle);
            GameObject lazer = Obstacle(Obj("Lazer"));
            Obj("Obstacle", lazer, tag: "Obstacle").Add<BoxCollider>();
            Obj("End", lazer).Add<BeamEndPos>();
            Prefab(lazer);
            GameObject portalX = Obstacle(Obj("PortalX"));
            // Obj nests through its parent argument, so the inner call runs first and the Portal
            // child of PortalX ends up holding an inactive Tutorial.
            Obj("Tutorial", Obj("Portal", portalX).With<portal>().With<BoxCollider>(), on: false);
            Prefab(portalX);
            foreach (string name in new[] { "Row1", "Row2" })
            {
                GameObject row = Obj(name, tag: "Cubes").With<MeshRenderer>().With<BoxCollider>().With<ObstacleCube>();
                Obj("Obstacle", row, tag: "Obstacle").Add<BoxCollider>();
                Prefab(row);
            }

            // Every 2D collider of the ball starts disabled. The line child starts inactive, so
            // its EndPoint is inactive in the hierarchy too.
            GameObject ball = Obj("Ball Player", tag: "Ball").With<Rigidbody2D>().With<CircleCollider2D>(c => c.enabled = false).With<BallMovement>();
            GameObject line = Obj("Line Renderer", ball, on: false).With<LineRenderer>().With<LineDots>();
            Obj("1", line);
            Obj("EndPoint", line).With<SpriteRenderer>().With<CircleCollider2D>().With<EndMousePosition>();
            Obj("BallCollider", ball, tag: "BallCollider").With<CircleCollider2D>(c => c.enabled = false).With<CollideCircles>();
            Prefab(ball);
            // The Spike's DestroyObjectSec starts disabled but keeps its default time, unlike
            // Obstacle, which also sets 10 s.
            Prefab(Obj("Spike", tag: "Spike").With<PolygonCollider2D>(c => c.enabled = false).With<SpikeMove>()
                .With<DestroyObjectSec>(d => d.enabled = false));
        });

        foreach (string name in new[] { "neonPurp", "TurnOn" })
            Engine.AddAsset(name, new Material { name = name });
        foreach (string name in new[] { "BoostSFx", "ButtonTap", "Crash Hit", "Drop", "DropKill", "Enter1", "Fall", "Jump", "MissionComplete", "Point 8Bit", "Portal", "ShotSfx", "Swoosh", "Tap", "TapCollide" })
            Engine.AddAsset(name, Clip(name, 1));
        // Clip makes seconds × 44100 samples at 44100 Hz, so a clip's length equals the seconds
        // given: Dub1 reports 90 s and this track 120 s.
        Engine.AddAsset("Blue Groove Deluxe - BlueFoxMusic", Clip("Blue Groove Deluxe - BlueFoxMusic", 120));
        Engine.AddAsset("Dub1", Clip("Dub1", 90));
        Engine.AddAsset("Dub2", Clip("Dub2", 100));
        Engine.AddAsset("Dub3", Clip("Dub3", 110));
        Engine.AddAsset("Dub4", Clip("Dub4", 80));
    }

    /// <summary>
    /// Keys the asset by go.name at the moment of the call, so each name given to Obj above is the
    /// name a script must load.
    /// </summary>
    static void Prefab(GameObject go) => Engine.AddAsset(go.name, go);

    /// <summary>Spawned obstacles and platforms last 10 s once Spectrum enables their timer.</summary>
    static GameObject Obstacle(GameObject go) => go.With<DestroyObjectSec>(d => { d.enabled = false; d.time = 10; });
}
