/*
 * Drives the ball game in scene 1 through Launch and the host's commands: the start of a round,
 * scoring by dragging one ball's line onto the other, balls destroyed by spikes or the bouncing
 * Spike Ball, and Restart. Each test checks prefs, active objects and component fields after waits
 * and simulated input, then asserts the engine logged no exceptions.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

/// <summary>One test a job of the ball game (jobs.md, 17 to 20), through scene 1 as the host builds it.</summary>
public class BallJobTests
{
    /// <summary>
    /// Counts objects tagged Spike whose name equals the argument exactly, so each side's spikes
    /// are counted apart.
    /// </summary>
    static int Spikes(string name) => GameObject.FindGameObjectsWithTag("Spike").Count(s => s.name == name);

    [Fact]
    public void SpikesCloseInFromEachSideAndBallsFlyDiagonally()
    {
        Launch(1);
        Assert.Equal(0, Spikes("SpikeDown"));
        foreach (string ball in new[] { "Ball Player", "Ball Player (1)" })
        {
            Vector2 v = Get<Rigidbody2D>(ball).velocity;
            // Equal magnitudes of about 1.414 on both axes make each ball fly at 45 degrees with a
            // speed of about 2, since 1.414 times √2 is 2.
            Assert.InRange(Math.Abs(v.x), 1.41f, 1.42f);
            Assert.Equal(Math.Abs(v.x), Math.Abs(v.y), 3);
            // The launch frame has already moved each ball by one step of v.x/60, so subtracting
            // it gives a start x of ±1.5 to one decimal place.
            Assert.Equal(1.5f, Math.Abs(Find(ball).transform.position.x - v.x / 60), 1);
        }
        Do("wait 0.5");
        int count = Spikes("SpikeDown");
        Assert.InRange(count, 1, 3);
        // Every other side holds as many spikes as the bottom, so all four sides close in
        // together.
        Assert.All(new[] { "SpikeUp", "SpikeLeft", "SpikeRight" }, side => Assert.Equal(count, Spikes(side)));
        Do("wait 1.1");
        var down = GameObject.Find("SpikeDown");
        // At 1.6 s the bottom spike has stopped moving, turned its collider on and rests just
        // above y −5.
        Assert.False(down.GetComponent<SpikeMove>().StartMove);
        Assert.True(down.GetComponent<PolygonCollider2D>().enabled);
        Assert.InRange(down.transform.position.y, -5f, -4.9f);
        NoExceptions();
    }

    [Fact]
    public void DraggingToTheOtherBallScoresAndReplacesIt()
    {
        Launch(1);
        Do("wait 1.5", "press \"Ball Player\"", "wait 0.1", "move 1200 700", "wait 0.1");
        Assert.True(On("Ball Player/Line Renderer"));
        Vector3 pointer = Camera.main.ScreenToWorldPoint(new Vector3(1200, 700, 0));
        // The line's EndPoint follows the pointer to its world position within 0.01.
        Assert.True(Vector2.Distance(pointer, Find("Ball Player/Line Renderer/EndPoint").transform.position) < 0.01f);
        Do("enter \"Ball Player/Line Renderer/EndPoint\" \"Ball Player (1)\"");
        Assert.Equal(1, Pref("Score"));
        Assert.All(GameObject.FindGameObjectsWithTag("Spike").Where(s => s.GetComponent<SpikeMove>() != null),
            s => Assert.True(s.GetComponent<SpikeMove>().SpikeBackDown && s.GetComponent<DestroyObjectSec>().enabled));
        int spikes = Spikes("SpikeDown");
        Do("wait 0.3");
        // New bottom spikes spawn within 0.3 s of scoring.
        Assert.True(Spikes("SpikeDown") > spikes);
        Assert.Equal("1", Text("Score Points"));
        Do("enter \"Ball Player/BallCollider\" \"BallOther/BallCollider\"", "wait 0.2");
        Assert.Null(GameObject.Find("BallOther"));
        Assert.NotNull(GameObject.Find("Ball Player(Clone)"));
        Assert.NotNull(GameObject.Find("Ball Outline(Clone)"));
        NoExceptions();
    }

    [Fact]
    public void SpikesAndTheBouncingSpikeDestroyBalls()
    {
        Launch(1);
        Do("wait 2", "hit SpikeDown \"Ball Player\"", "wait 0.1");
        Assert.Null(GameObject.Find("Ball Player"));
        Assert.NotNull(GameObject.Find("Ball Outline(Clone)"));
        Assert.True(On("Retry Panel"));
        Do("hit \"Spike Ball\" \"Ball Player (1)\"", "wait 0.1");
        Assert.Null(GameObject.Find("Ball Player (1)"));
        Assert.NotNull(GameObject.Find("CrashParticles(Clone)"));
        NoExceptions();
    }

    [Fact]
    public void RestartLoadsTheBallGameAgain()
    {
        Launch(1);
        Do("wait 2", "hit SpikeDown \"Ball Player\"", "wait 0.1", "press \"GUI Settings/Retry Panel/Restart\"");
        // LoadLevel only records the pending scene, so the panel stays until the next frame loads
        // it.
        Assert.True(On("Retry Panel"));
        Do("wait 0.1");
        Assert.Equal(1, Application.loadedLevel);
        Assert.False(On("Retry Panel"));
        Assert.NotNull(GameObject.Find("Ball Player"));
        Assert.NotNull(GameObject.Find("Ball Player (1)"));
        NoExceptions();
    }
}
