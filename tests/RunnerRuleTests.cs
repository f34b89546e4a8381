/*
 * Checks the finer rules that the runner's jobs rest on, grouped by area: level unlocking, music
 * per block of levels, Extreme's own best score, the player's jumps, gravity and boost, the powers
 * bought with skins, obstacles in level 1's section, and the sound setting. Each test starts from
 * a fresh Launch so no state carries over; tests that need a power first Earn the diamonds and buy
 * its skin through NextSkin and SelectSkin.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

/// <summary>The rules that the runner's jobs rest on, where a fault would hide behind a passing job.</summary>
public class LevelRuleTests
{
    [Fact]
    public void LvlUnlockedNeverFallsWhenAnEarlierLevelIsReplayed()
    {
        Launch();
        Complete(2);
        Assert.Equal(3, Pref("LvlUnlocked"));
        // Replaying level 1 after reaching 3 leaves LvlUnlocked at 3, so unlocking only rises.
        Complete(1);
        Assert.Equal(3, Pref("LvlUnlocked"));
        Assert.True(Get<Button>("Lvl 3").interactable && !Get<Button>("Lvl 4").interactable);
        NoExceptions();
    }

    [Fact]
    public void EachBlockOfFourLevelsPlaysItsTrack()
    {
        Launch();
        var tracks = new List<string>();
        // Levels 4, 5, 9 and 13 each fall in a different block of four (1–4, 5–8, 9–12, 13–16), so
        // they should give Dub1 to Dub4.
        foreach (int level in new[] { 4, 5, 9, 13 })
        {
            Do("call \"Main Camera\" StartGame " + level);
            tracks.Add(Get<AudioSource>("Main Camera").clip.name);
            Do("call \"Main Camera\" Home", "wait 0.1");
        }
        Assert.Equal(new[] { "Dub1", "Dub2", "Dub3", "Dub4" }, tracks);
        NoExceptions();
    }

    [Fact]
    public void ExtremeCountsAScoreAndKeepsItsOwnBest()
    {
        Launch();
        Complete(16);
        // 100 is the Extreme level's number; the tutorial pauses it at 2 s.
        Do("call \"Main Camera\" StartGame 100", "wait 2", "call \"Main Camera\" Continue");
        Assert.True(On("GUI Settings/Score") && !On("GUI Settings/ProgressBar"));
        Do("wait 1");
        int score = int.Parse(Text("Score Points"));
        Assert.True(score > 0);
        // Spectrum spawns for the endless run only, so nothing comes to crash into: the run is ended
        // as a crash ends it.
        Do("call Player GameOver", "wait 0.1");
        // Extreme's best goes to HighScoreX and leaves the endless HighScore at 0.
        Assert.Equal((score, 0), (Pref("HighScoreX"), Pref("HighScore")));
        Assert.Equal("Extreme " + score, Text("HighScorePanel/Best"));
        NoExceptions();
    }

    [Fact]
    public void ACircleReachingTheBackRemoverEndsTheRun()
    {
        Launch();
        Play(1);
        // Leaving a level for the endless run first, so level state must not leak into it.
        Do("call \"Main Camera\" Home", "wait 0.1", "call \"Main Camera\" StartGame 0", "wait 0.1");
        GameObject circle = WaitFor("Circle3D(Clone)");
        Do("enter \"Circle3D(Clone)\" BackRemover", "wait 0.1");
        Assert.Equal(1, Pref("GameOver"));
        // The BackRemover ending an endless run shows the best score but no percentage, and
        // removes the player and the remover.
        Assert.True(On("Retry Panel") && On("HighScorePanel") && !On("Retry Panel/Percentage"));
        Assert.Null(GameObject.Find("Player"));
        Assert.Null(GameObject.Find("BackRemover"));
        NoExceptions();
    }

    [Fact]
    public void RetryAfterHomeFromACompletedLevelReplaysTheEndlessRun()
    {
        Launch();
        Complete(1);
        Do("call \"Main Camera\" StartGame 0");
        WaitFor("Circle3D(Clone)");
        Do("enter Player \"Circle3D(Clone)/Obstacle\"", "wait 0.1", "call \"Main Camera\" Restart", "wait 0.1");
        Assert.True(On("GUI Settings/Score"));
        // Restart after an endless crash stays endless even after a completed level: no level
        // holder is active and LvlSelected is 0.
        Assert.DoesNotContain(Enumerable.Range(1, 16), n => On("LvlsHolder/" + n));
        Assert.Equal(0, Pref("LvlSelected"));
        NoExceptions();
    }
}

public class MovingRuleTests
{
    [Fact]
    public void JumpsTwiceUntilLandingAndIgnoresTheBottomOfTheScreen()
    {
        Launch();
        Play(0);
        var body = Get<Rigidbody>("Player");
        // A click low on the screen, at y 300, does not jump, so the player keeps falling.
        Do("click 900 300", "wait 0.05");
        Assert.True(body.velocity.y < 0);
        Do("click 900 320", "wait 0.05", "click 900 800", "wait 0.05");
        Assert.True(body.velocity.y > 4);
        // After the clicks above, one more click in the air no longer lifts the player; touching a
        // floor cube restores the jump.
        Do("wait 1", "click 900 800", "wait 0.05");
        Assert.True(body.velocity.y < 0);
        Do("hit Player \"MusicCube(Clone)\"", "click 900 800", "wait 0.05");
        Assert.True(body.velocity.y > 4);
        NoExceptions();
    }

    [Fact]
    public void GravitySwitchRampsTimeBackToOneAndBlocksDrop()
    {
        Launch();
        Play(0);
        Do("button GravitySwitch");
        var scales = new List<float> { Time.timeScale };
        // Over 90 steps only changes are kept, giving 0.6, a dip to 0.4, then rises of 0.15 back
        // to 1.
        for (int i = 0; i < 90; i++)
        {
            Engine.Step();
            if (Time.timeScale != scales[scales.Count - 1]) scales.Add(Time.timeScale);
        }
        Assert.Equal(new[] { 0.6f, 0.4f, 0.65f, 0.8f, 0.95f, 1f }, scales);
        Do("button Drop");
        // Drop is refused while gravity is switched up, and a second switch brings it back down.
        Assert.False(Played("Fall"));
        Do("button GravitySwitch");
        Assert.True(On("Stuff/GravityDown"));
        NoExceptions();
    }

    [Fact]
    public void BoostNeedsMoreThanFourTenthsOfTheBar()
    {
        Launch();
        Play(0);
        Do("button Boost", "wait 0.35", "button Boost", "wait 0.35");
        float bar = Get<Image>("Power Bar").fillAmount;
        // Two boosts 0.35 s apart take 0.4 each, so 1 − 0.8 = 0.2 plus refill leaves 0.2 to 0.4.
        Assert.InRange(bar, 0.2f, 0.4f);
        Do("button Boost");
        // With 0.4 or less the boost is refused and nothing is taken.
        Assert.False(Get<PlayerMovement>("Player").boost);
        Assert.True(Get<Image>("Power Bar").fillAmount >= bar);
        NoExceptions();
    }

    [Fact]
    public void PauseZonePausesTheRun()
    {
        Launch();
        // Touch zone 5 pauses the run and prints an ESCAPE line.
        Do("call \"Main Camera\" StartGame 0", "touch 5");
        Assert.Equal(0, Time.timeScale);
        Assert.False(Get<PlayerMovement>("Player").enabled);
        Assert.Contains(Engine.Lines, l => l.Contains("ESCAPE"));
        NoExceptions();
    }
}

public class PowerRuleTests
{
    /// <summary>
    /// Counts shot clones among all the engine's objects.
    /// </summary>
    static int Shots() => Engine.Objects.Count(o => o.name == "Shot(Clone)");

    [Fact]
    public void AFullBarGivesThreeShotsOneATenthOfASecond()
    {
        Launch();
        Play(0);
        Do("button Special", "button Special");
        // Two presses in one frame give one shot, since shots need a tenth of a second between
        // them.
        Assert.Equal(1, Shots());
        Do("wait 0.1", "button Special", "wait 0.1", "button Special", "wait 0.1", "button Special");
        // Four spaced presses give three shots, which leave the bar below 0.2.
        Assert.Equal(3, Shots());
        Assert.True(Get<Image>("Power Bar").fillAmount < 0.2f);
        NoExceptions();
    }

    [Fact]
    public void EyeMarkersFollowTheNumberOfPlayers()
    {
        Launch();
        Earn(50);
        // Two NextSkin calls reach the 50-diamond skin; its Special turns on six markers and
        // empties the bar.
        Do("call Player NextSkin", "call Player NextSkin", "call Player SelectSkin", "wait 0.1", "call \"Main Camera\" StartGame 0", "wait 0.1");
        Do("button Special", "wait 0.1");
        Assert.True(Enumerable.Range(1, 6).All(n => On("Power Bar/" + n)));
        Assert.Equal(0, Get<Image>("Power Bar").fillAmount, 1);
        WaitFor("Lazer(Clone)");
        GameObject clone = GameObject.Find("EyeClone(Clone)");
        Do("enter \"EyeClone(Clone)\" \"Lazer(Clone)/Obstacle\"", "wait 0.1");
        // A laser destroys one clone, dropping Life to 5 and hiding marker 6 while the run goes
        // on.
        Assert.True(clone == null && Pref("Life") == 5);
        Assert.True(On("Power Bar/5") && !On("Power Bar/6"));
        Assert.Equal(0, Pref("GameOver"));
        NoExceptions();
    }

    [Fact]
    public void LifeCostsOneLifeThenTheRun()
    {
        Launch();
        Earn(100);
        Do("call Player NextSkin", "call Player NextSkin", "call Player NextSkin", "call Player SelectSkin", "wait 0.1", "call \"Main Camera\" StartGame 0", "wait 0.1");
        WaitFor("Circle3D(Clone)");
        Do("enter Player \"Circle3D(Clone)/Obstacle\"", "wait 0.1");
        // The first crash costs one life (2 to 1) and keeps the player; the second ends the run.
        Assert.Equal((1, 0), (Pref("Life"), Pref("GameOver")));
        Assert.False(On("Power Bar/2"));
        Assert.NotNull(GameObject.Find("Player"));
        Do("enter Player \"Circle3D(Clone)/Obstacle\"", "wait 0.1");
        Assert.Equal(1, Pref("GameOver"));
        NoExceptions();
    }

    [Fact]
    public void EyeClonesBoostWithoutPaying()
    {
        Launch();
        Earn(50);
        Do("call Player NextSkin", "call Player NextSkin", "call Player SelectSkin");
        Assert.Equal(1, Pref("Skin2"));
        Do("call \"Main Camera\" StartGame 0", "wait 0.5", "button Special", "wait 6");
        // After 6 s there are six Player-tagged objects.
        Assert.Equal(6, GameObject.FindGameObjectsWithTag("Player").Length);
        float bar = Get<Image>("GUI Settings/Power Bar").fillAmount;
        Do("button Boost");
        Assert.All(GameObject.FindGameObjectsWithTag("Player"), p => Assert.True(p.GetComponent<PlayerMovement>().boost));
        // One boost makes all six boost but takes 0.4 once.
        Assert.InRange(Get<Image>("GUI Settings/Power Bar").fillAmount, bar - 0.41f, bar - 0.39f);
        NoExceptions();
    }
}

public class ObstacleRuleTests
{
    /// <summary>
    /// Runs level 1 for 8.5 s, to where its section's obstacles are.
    /// </summary>
    static void Section()
    {
        Launch();
        Play(1);
        Do("wait 8.5");
    }

    [Fact]
    public void Portal1SwitchesItsElectricityOff()
    {
        Section();
        Do("enter Player \"Gate/Portal 1\"");
        // Entering Portal 1 lights its button, turns off the electricity's collider after 1.1 s
        // and the whole object 0.3 s later, after which touching it is harmless.
        Assert.True(On("Portal 1/PortalBtnON") && !On("Portal 1/PortalBtn"));
        Do("wait 1.1");
        Assert.False(Get<BoxCollider>("Gate/Electricity").enabled);
        Do("wait 0.3");
        Assert.False(On("Gate/Electricity"));
        Do("enter Player \"Gate/Electricity\"");
        Assert.Equal(0, Pref("GameOver"));
        NoExceptions();
    }

    [Fact]
    public void RobotoDiesOnADropOrAShotAndOtherwiseEndsTheRun()
    {
        Section();
        Do("button Drop", "hit Player \"Roboto(Clone)\"", "wait 0.1");
        // Roboto dies without ending the run when dropped on or shot, and the shot is spent;
        // touched otherwise, it ends the run.
        Assert.Null(GameObject.Find("Roboto(Clone)"));
        Assert.Equal(0, Pref("GameOver"));
        Section();
        Do("wait 1", "button Special", "hit \"Roboto(Clone)\" \"Shot(Clone)\"", "wait 0.1");
        Assert.Null(GameObject.Find("Roboto(Clone)"));
        Assert.Null(GameObject.Find("Shot(Clone)"));
        Section();
        Do("hit Player \"Roboto(Clone)\"", "wait 0.1");
        Assert.Equal(1, Pref("GameOver"));
        NoExceptions();
    }

    [Fact]
    public void AChargerComingDownExplodesOnTheFloorAndEndsTheRunOnThePlayer()
    {
        Launch(seed: 4);
        Play(1);
        Do("wait 8.5");
        // With seed 4 the Charger's down flag is set at 8.5 s.
        Assert.True(Get<BoostAI>("Section/Charger").down);
        Do("hit Charger \"MusicCube(Clone)\"", "wait 0.05");
        // Hitting the floor destroys the Charger and spawns active crash obstacles and a bomb.
        Assert.Null(GameObject.Find("Charger"));
        Assert.True(On("CrashParticles(Clone)/Obstacle"));
        Assert.NotNull(GameObject.Find("EqulizerBomb(Clone)"));
        // A fresh launch with the same seed, for the Charger meeting the player.
        Launch(seed: 4);
        Play(1);
        Do("wait 8.5", "hit Charger Player", "wait 0.1");
        Assert.Equal(1, Pref("GameOver"));
        NoExceptions();
    }

    [Fact]
    public void TheUfoCompletesTheLevelAtTheFinishLine()
    {
        Section();
        // The UFO reaching the finish line completes the level as the player would.
        Do("wait 1.5", "hit Player \"UFO Plane\"", "wait 1.2", "hit \"UFO Plane\" \"LvlsHolder/1/FinishLine\"", "wait 0.1");
        Assert.Null(GameObject.Find("UFO Plane"));
        Assert.Equal("Level Complete", Text("Retry Panel/Title"));
        Assert.Equal((2, 1), (Pref("LvlUnlocked"), Pref("RestartNext")));
        NoExceptions();
    }

    [Fact]
    public void APortalRemovesCubes()
    {
        Launch(seed: 3);
        Play(0);
        WaitFor("PortalX(Clone)");
        GameObject row = Find("Row2(Clone)");
        Do("enter \"PortalX(Clone)/Portal\" \"Row2(Clone)\"", "wait 0.1");
        Assert.True(row == null);
        NoExceptions();
    }

    [Fact]
    public void ChargerTriggersOnItsSidewaysDistanceToThePlayer()
    {
        Launch();
        Play(1);
        Do("wait 8");
        var charger = Get<BoostAI>("Section/Charger");
        Assert.False(charger.triggered);
        Transform player = Find("Player").transform;
        // Steps up to 600 frames until the sideways distance falls to 1.9 or less.
        for (int i = 0; i < 600 && Math.Abs(charger.transform.position.x - player.position.x) > 1.9f; i++) Engine.Step();
        Assert.True(charger.triggered);
        NoExceptions();
    }

    [Fact]
    public void BoostingThroughElectricityDestroysIt()
    {
        Launch();
        Play(1);
        Do("wait 8", "button Boost", "enter Player \"Gate/Electricity\"", "wait 0.1");
        // Boosting through the electricity destroys it and the player survives.
        Assert.Null(Find("Gate/Electricity"));
        Assert.Equal(0, Pref("GameOver"));
        Assert.NotNull(GameObject.Find("Player"));
        NoExceptions();
    }
}

public class SettingRuleTests
{
    [Fact]
    public void SfxTurnsTheSoundOffAndOnAndStoresIt()
    {
        Launch();
        Do("call \"Main Camera\" Sfx");
        // Sfx toggles the Sounds pref between 1 and 0 and sets AudioListener.volume to 0 or 1 to
        // match.
        Assert.Equal((1, 0f), (Pref("Sounds"), AudioListener.volume));
        Do("call \"Main Camera\" Sfx");
        Assert.Equal((0, 1f), (Pref("Sounds"), AudioListener.volume));
        NoExceptions();
    }
}
