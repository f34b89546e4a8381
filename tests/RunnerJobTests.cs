/*
 * Drives the runner scene through the Game helpers: each test launches fresh, reaches the state a
 * player would (the menu, a level through Play or Complete, an endless run, diamonds through Earn)
 * and then checks prefs, active objects, component fields and the engine's printed lines. Time
 * passes only through wait commands and Engine.Step, so the timing ranges are windows of frames.
 * Every test ends by asserting that the engine logged no exceptions.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

/// <summary>One test a job of the runner (jobs.md, 2 to 16; 1 is in LaunchTests), from where a player
/// starts it, through the runner scene as the host builds it.</summary>
public class RunnerJobTests
{
    [Fact]
    public void TutorialStepsThroughTheBubbleAndStartsOver()
    {
        Launch();
        Do("call \"Main Camera\" ShowTutorial");
        var texts = new List<string> { Text("Tutorial Bubble/Tutorial") };
        // Six Next calls give seven texts, and the seventh equals the first, so after "Enjoy!" the
        // bubble starts over.
        for (int i = 0; i < 6; i++)
        {
            Do("call \"GUI Settings/Main Menu/Tutorial\" Next");
            texts.Add(Text("Tutorial Bubble/Tutorial"));
        }
        Assert.Equal(new[] { "i'm Mr . Dubstep", "Jump on Obstacles and Dont fall!", "Here you can change player",
            "See Extras and informations there", "Switch gravity, boost and jump \n with buttons!", "Enjoy!", "i'm Mr . Dubstep" }, texts);
        NoExceptions();
    }

    [Fact]
    public void LevelsUnlockOneByOneAndExtremeAfterTheSixteenth()
    {
        Launch();
        // On a fresh launch only level 1 is open, and Extreme stays locked.
        Assert.True(Get<Button>("Lvl 1").interactable && !On("Lvl 1/Locked"));
        Assert.True(!Get<Button>("Lvl 2").interactable && On("Lvl 2/Locked"));
        Assert.True(On("Extreme Level/Locked"));
        Complete(16);
        // Completing level 16 sets LvlUnlocked to 17, one past the last level, which is what opens
        // Extreme.
        Assert.Equal(17, Pref("LvlUnlocked"));
        Assert.True(Get<Button>("Lvl 16").interactable && Get<Button>("Extreme Level").interactable && !On("Extreme Level/Locked"));
        NoExceptions();
    }

    [Fact]
    public void EndlessRunScoresTenASecondAndSpawnsObstacles()
    {
        Launch();
        Do("call \"Main Camera\" StartGame 0");
        Assert.True(On("GUI Settings/Power Bar") && On("Pause Button") && On("GetReady") && On("GUI Settings/Score"));
        // GetReady is gone by 0.7 s; by 1.6 s the controls tutorial has frozen time until
        // Continue.
        Do("wait 0.7");
        Assert.False(On("GetReady"));
        Do("wait 0.9");
        Assert.True(On("Controls Tutorial"));
        Assert.Equal(0, Time.timeScale);
        Do("call \"Main Camera\" Continue");
        int score = Pref("Score"), diamonds = Pref("Diamonds");
        Do("wait 4");
        // Four seconds at ten points a second gives 40; the range allows one frame either side.
        Assert.InRange(Pref("Score") - score, 39, 41);
        Assert.Equal(diamonds + 2, Pref("Diamonds"));
        // The displayed score may lag the stored one by a point.
        Assert.InRange(int.Parse(Text("Score Points")), Pref("Score") - 1, Pref("Score"));
        var music = Get<AudioSource>("Main Camera");
        Assert.True(music.loop);
        Assert.Contains(music.clip.name, new[] { "Blue Groove Deluxe - BlueFoxMusic", "Dub1", "Dub2", "Dub3", "Dub4" });
        Assert.NotEqual(0, Get<BgCubes>("Bg_1").speed);
        // Engine.Objects holds at least one spawned obstacle clone after four seconds.
        Assert.Contains(Engine.Objects, o => o.name == "Piramid3D(Clone)" || o.name == "Circle3D(Clone)" || o.name == "Row1(Clone)" || o.name == "Row2(Clone)");
        NoExceptions();
    }

    [Fact]
    public void LevelRunShowsProgressSectionsAndCompletes()
    {
        Launch();
        Play(1);
        // A level shows progress and a percentage instead of the score.
        Assert.True(On("GUI Settings/ProgressBar") && On("LvlsHolder/1/Percent") && !On("GUI Settings/Score"));
        Assert.Equal("Dub1", Get<AudioSource>("Main Camera").clip.name);
        float fill = Get<Image>("ProgressBar").fillAmount;
        Assert.False(On("LvlsHolder/1/Section"));
        Do("wait 8");
        // The level's Section appears between 0 and 8 s, and the bar fills meanwhile.
        Assert.True(On("LvlsHolder/1/Section"));
        Assert.True(Get<Image>("ProgressBar").fillAmount > fill);
        // The percentage is a whole number from 1 to 99 followed by %.
        Assert.Matches("^[1-9][0-9]?%$", Text("LvlsHolder/1/Percent"));
        Do("enter Player \"LvlsHolder/1/FinishLine\"", "wait 0.1");
        Assert.True(On("Retry Panel"));
        Assert.Equal(("Level Complete", "Next"), (Text("Retry Panel/Title"), Text("Retry Button/Txt1")));
        // RestartNext 1 marks that Restart should now act as Next.
        Assert.Equal((2, 1), (Pref("LvlUnlocked"), Pref("RestartNext")));
        NoExceptions();
    }

    [Fact]
    public void PlayerJumpsSwitchesGravityBoostsAndDrops()
    {
        Launch();
        Play(0);
        var body = Get<Rigidbody>("Player");
        // A click high on the screen, at y 800, gives an upward velocity above 4.
        Do("click 900 800", "wait 0.05");
        Assert.True(body.velocity.y > 4);
        Do("button GravitySwitch");
        // Switching gravity slows time to 0.6 at once.
        Assert.Equal(0.6f, Time.timeScale);
        Assert.True(On("Stuff/GravityUp"));
        Do("wait 1", "button GravitySwitch", "wait 1.2");
        Assert.Equal(1f, Time.timeScale);
        float x = Find("Player").transform.position.x;
        Do("button Boost", "wait 0.1");
        Assert.True(Get<PlayerMovement>("Player").boost && Get<PlayerMovement>("Player").Boostkill);
        Assert.True(Find("Player").transform.position.x > x);
        // From a full bar a boost takes 0.4, leaving 0.6 plus what refills in 0.1 s.
        Assert.InRange(Get<Image>("Power Bar").fillAmount, 0.6f, 0.62f);
        Do("wait 1.3");
        // The boost and its kill flag have ended within 1.4 s, and the bar is refilling.
        Assert.False(Get<PlayerMovement>("Player").boost || Get<PlayerMovement>("Player").Boostkill);
        Assert.True(Get<Image>("Power Bar").fillAmount > 0.65f);
        Do("button Drop");
        Assert.True(Played("Fall"));
        // Dropping onto a floor cube is a kill: it spawns crash particles and plays DropKill.
        Do("hit Player \"MusicCube(Clone)\"", "wait 0.05");
        Assert.NotNull(GameObject.Find("CrashParticles(Clone)"));
        Assert.True(Played("DropKill"));
        NoExceptions();
    }

    [Fact]
    public void TouchZonesDropBoostAndFlipGravity()
    {
        Launch();
        Play(0);
        // Touch zones 3, 4 and 1 act as Drop, Boost and gravity switch.
        Do("touch 3");
        Assert.True(Played("Fall"));
        Do("touch 4");
        Assert.True(Get<PlayerMovement>("Player").boost);
        Do("touch 1");
        Assert.True(On("Stuff/GravityUp"));
        NoExceptions();
    }

    [Fact]
    public void FloorsTurnOnCubesScoreAndObstaclesEndTheRun()
    {
        Launch();
        Play(0);
        // WaitFor steps up to 40 s until Spectrum has spawned this floor.
        GameObject floor = WaitFor("MusicCubeTop2(Clone)");
        Do("hit Player \"MusicCubeTop2(Clone)\"");
        // Assert.Same shows the floor's material is replaced by the very TurnOn asset.
        Assert.Same(Resources.Load("TurnOn"), floor.GetComponent<MeshRenderer>().material);
        Assert.True(Played("Tap"));
        Assert.Contains(Engine.Lines, l => l.Contains("vibrate"));
        int score = Pref("Score");
        Do("hit Player \"Row2(Clone)\"");
        // Touching a row scores one point and marks it Triggered; passing through it scores
        // another and hides its Obstacle child.
        Assert.Equal(score + 1, Pref("Score"));
        Assert.True(Get<ObstacleCube>("Row2(Clone)").Triggered);
        Assert.NotNull(GameObject.Find("CubeOutline(Clone)"));
        Do("enter Player \"Row2(Clone)\"");
        Assert.Equal(score + 2, Pref("Score"));
        Assert.False(On("Row2(Clone)/Obstacle"));
        Assert.NotNull(GameObject.Find("CircleParticles(Clone)"));
        // Entering an obstacle child ends the run, setting GameOver to 1.
        Do("enter Player \"Circle3D(Clone)/Obstacle\"", "wait 0.1");
        Assert.Equal(1, Pref("GameOver"));
        Assert.True(On("Retry Panel"));
        NoExceptions();
    }

    [Fact]
    public void GameOverKeepsTheBestScoreAndSpaceRestarts()
    {
        Launch();
        Play(0);
        Do("wait 2");
        // The displayed score is read before the crash, and the best must equal it after.
        int score = int.Parse(Text("Score Points"));
        Do("enter Player \"Circle3D(Clone)/Obstacle\"");
        Do("wait 0.2");
        Assert.True(On("Retry Panel") && On("HighScorePanel"));
        Assert.Equal(new Color(1, 0, 0, 0.9f), Get<Image>("Title/Skull").color);
        Assert.Null(GameObject.Find("Player"));
        Assert.Null(GameObject.Find("Boost"));
        Assert.Null(GameObject.Find("Power Bar"));
        Assert.False(On("Pause Button") || On("MobileControls"));
        Assert.Equal(score, Pref("HighScore"));
        Assert.Equal("Best " + score, Text("HighScorePanel/Best"));
        // Game over lowers the music's pitch and volume.
        Assert.True(Get<AudioSource>("Main Camera").pitch < 1 && Get<AudioSource>("Main Camera").volume < 1);
        Assert.True(Played("EvilLaugh") && Played("Crash Hit"));
        Assert.Contains(Engine.Lines, l => l.StartsWith("[ad]"));
        // Game over came at 0 s: a Space at 0.2 s leaves the panel up, while one at 0.6 s restarts
        // straight into a run rather than the menu.
        Do("key Space", "wait 0.1");
        Assert.True(On("Retry Panel"));
        Do("wait 0.3", "key Space", "wait 0.1");
        Assert.False(On("Retry Panel") || On("GUI Settings/Main Menu"));
        Assert.True(On("GUI Settings/Score"));
        Assert.Equal(0, Pref("GameOver"));
        NoExceptions();
    }

    [Fact]
    public void PauseStopsTimeAndControlUntilContinue()
    {
        Launch();
        Do("call \"Main Camera\" Pause");
        // Pause from the menu leaves timeScale at 1; it only acts during a run.
        Assert.Equal(1, Time.timeScale);
        Play(0);
        Do("call \"Main Camera\" Pause", "wait 1");
        int score = Pref("Score");
        Assert.Equal(0, Time.timeScale);
        Assert.False(Get<PlayerMovement>("Player").enabled);
        Do("wait 1");
        // A paused second adds no score and the player stays disabled.
        Assert.Equal(score, Pref("Score"));
        Do("call \"Main Camera\" Continue", "wait 1");
        Assert.True(Pref("Score") > score && Get<PlayerMovement>("Player").enabled);
        NoExceptions();
    }

    [Fact]
    public void RestartReplaysNextAdvancesAndHomeShowsTheMenu()
    {
        Launch();
        Play(1);
        // Restart before finishing replays level 1 rather than returning to the menu.
        Do("call \"Main Camera\" Restart", "wait 0.1");
        Assert.True(On("LvlsHolder/1") && !On("GUI Settings/Main Menu"));
        // After finishing, Restart advances to level 2, sets LvlSelected to 2 and clears
        // RestartNext.
        Do("enter Player \"LvlsHolder/1/FinishLine\"", "call \"Main Camera\" Restart", "wait 0.1");
        Assert.True(On("LvlsHolder/2") && !On("LvlsHolder/1"));
        Assert.Equal((2, 0), (Pref("LvlSelected"), Pref("RestartNext")));
        Do("call \"Main Camera\" Home", "wait 0.1");
        Assert.True(On("GUI Settings/Main Menu") && !On("LvlsHolder/2"));
        NoExceptions();
    }

    [Fact]
    public void SkinShopShowsPricesRefusesWhenShortAndSells()
    {
        Launch();
        var bubbles = new List<string>();
        // Seven NextSkin calls go through six priced, locked skins and back to the default.
        for (int i = 0; i < 7; i++)
        {
            Do("call Player NextSkin", "wait 0.05");
            bubbles.Add(Text("Bubble Text") + (On("Buble/Lock") ? " (locked)" : ""));
        }
        Assert.Equal(new[] { "Buy for 25 Diamonds (locked)", "Buy for 50 Diamonds (locked)", "Buy for 100 Diamonds (locked)",
            "Buy for 150 Diamonds (locked)", "Buy for 200 Diamonds (locked)", "Buy for 250 Diamonds (locked)", "Mr . Dubstep" }, bubbles);
        // An eighth call reaches the 25-diamond skin; SelectSkin without diamonds only plays the
        // bubble's Scale trigger and buys nothing.
        Do("call Player NextSkin", "call Player SelectSkin");
        Assert.Contains("Scale", Get<Animator>("Buble").triggers);
        Assert.Equal(0, Pref("Skin1"));
        Earn(25);
        int diamonds = Pref("Diamonds");
        Do("call Player SelectSkin", "wait 0.5");
        // Buying sets Skin1 to 1 and takes exactly 25 diamonds.
        Assert.Equal((1, diamonds - 25), (Pref("Skin1"), Pref("Diamonds")));
        Assert.Equal(("Evil Robot", (diamonds - 25).ToString()), (Text("Bubble Text"), Text("Main Menu/Diamonds")));
        Assert.True(On("TextName/Select") && !On("TextName/Change"));
        Assert.Contains(Find("Player").GetComponent<MeshRenderer>().material.mainTexture, Get<TexAnimHandler>("Player").EvilRobot);
        // The Evil Robot skin sets the Beam power and clears Fire.
        Assert.True(PlayerPower.Beam && !PlayerPower.Fire);
        NoExceptions();
    }

    [Fact]
    public void FireShootsAndLifeGivesTwoLives()
    {
        Launch();
        Play(0);
        // With the default skin Special fires a shot, leaving the bar between 0.68 and 0.7.
        Do("button Special");
        Assert.NotNull(GameObject.Find("Shot(Clone)"));
        Assert.InRange(Get<Image>("Power Bar").fillAmount, 0.68f, 0.7f);
        Assert.InRange(Find("Player").transform.position.x, -1.41f, -1.35f);
        float bloom = Get<CameraFilterPack_Blur_Bloom>("Main Camera").Amount;
        Do("wait 0.5");
        // The shot raises the camera's bloom above 2.9, which then falls within 0.5 s.
        Assert.True(bloom > 2.9f && Get<CameraFilterPack_Blur_Bloom>("Main Camera").Amount < bloom);
        Do("call \"Main Camera\" Home", "wait 0.1");
        Earn(100);
        // Three NextSkin calls reach the 100-diamond skin; a run with it starts with two lives and
        // two markers.
        Do("call Player NextSkin", "call Player NextSkin", "call Player NextSkin", "call Player SelectSkin", "wait 0.1", "call \"Main Camera\" StartGame 0", "wait 0.1");
        Assert.Equal(2, Pref("Life"));
        Assert.True(On("Power Bar/1") && On("Power Bar/2"));
        NoExceptions();
    }

    [Fact]
    public void PlayerRidesTheUfoAndACrashEjectsANewPlayer()
    {
        Launch();
        Play(1);
        // After 10 s of level 1 the UFO is reachable; boarding it hides and disables the player.
        Do("wait 8.5", "wait 1.5", "hit Player \"UFO Plane\"");
        Assert.False(Get<PlayerMovement>("Player").enabled || Get<MeshRenderer>("Player").enabled);
        Assert.NotNull(GameObject.Find("UfoEnterance(Clone)"));
        Do("wait 1.2");
        // About 1.2 s after boarding, the UFO is tagged Player and takes the input: holding raises
        // it.
        Assert.Equal("Player", Find("UFO Plane").tag);
        float y = Find("UFO Plane").transform.position.y;
        Do("hold 900 800", "wait 0.5", "release");
        Assert.True(Find("UFO Plane").transform.position.y > y);
        GameObject rider = GameObject.Find("Player");
        Do("hit \"UFO Plane\" \"Gate/Electricity\"", "wait 0.1");
        // The UFO hitting the electricity destroys the rider and a new, enabled Player appears;
        // the UFO is gone 3 s later.
        Assert.True(rider == null && GameObject.Find("Player") != null);
        Assert.True(Get<PlayerMovement>("Player").enabled);
        Do("wait 3");
        Assert.Null(GameObject.Find("UFO Plane"));
        NoExceptions();
    }

    [Fact]
    public void SettingsSwapEffectsAndLinksReachTheDevice()
    {
        Launch();
        Do("call \"Main Camera\" Graphics");
        // Graphics toggles the pref between 0 and 1 and swaps the 3D and 2D cube effects.
        Assert.True(Pref("Graphics") == 1 && !On("Stuff/CubesFx") && On("Stuff/Cubes2DFx"));
        Do("call \"Main Camera\" Graphics");
        Assert.True(Pref("Graphics") == 0 && On("Stuff/CubesFx") && !On("Stuff/Cubes2DFx"));
        Do("call \"Main Camera\" OpenLink https://example.org", "call \"Main Camera\" GoogleAchievements",
            "call \"Main Camera\" GoogleLeaderboards", "call \"Main Camera\" ExitGame");
        // Four device lines, one for each of the four calls.
        Assert.Equal(4, Engine.Lines.Count(l => l.StartsWith("[device]")));
        Assert.Contains(Engine.Lines, l => l.Contains("https://example.org"));
        Assert.True(Engine.QuitRequested);
        NoExceptions();
    }

    [Fact]
    public void SceneEffectsDoWhatTheirCodeSays()
    {
        Launch();
        Assert.Equal("GameObject", Find("Box Outline").transform.parent.name);
        Assert.Equal("HexagonCube(Clone)", Find("Box").transform.parent.name);
        Do("call \"Main Camera\" StartGame 1", "wait 0.5");
        // Starting a level detaches Boost Particles from its parent.
        Assert.Null(Find("Boost Particles").transform.parent);
        float angle = Find("BoostFx").transform.rotation.z, offset = Get<BgCubes>("BgObj").speed, level = Find("LvlsHolder/1").transform.position.x;
        Do("wait 1");
        Assert.NotEqual(angle, Find("BoostFx").transform.rotation.z);
        // Over one second BgObj's speed grows by about 0.125.
        Assert.InRange(Get<BgCubes>("BgObj").speed - offset, 0.12f, 0.13f);
        // Level 1's holder moves left by about 9 units a second.
        Assert.InRange(level - Find("LvlsHolder/1").transform.position.x, 8.5f, 9.5f);
        Assert.Equal("Camera", Find("Spectrum").transform.parent.name);
        Assert.True((Find("Spectrum").transform.position - new Vector3(0, -3, 10)).magnitude < 0.01f);
        Do("wait 1", "call \"Main Camera\" Continue");
        while (!On("LvlsHolder/1/Section")) Engine.Step();
        Engine.Step();
        Assert.InRange(Find("Roboto(Clone)").transform.position.y, 0.2f, 1.5f);
        Do("button Drop", "hit Player \"MusicCube(Clone)\"", "wait 0.1");
        Assert.NotNull(GameObject.Find("CrashParticles(Clone)"));
        Do("wait 1");
        // Crash particles are removed within a second.
        Assert.Null(GameObject.Find("CrashParticles(Clone)"));
        NoExceptions();
    }
}
