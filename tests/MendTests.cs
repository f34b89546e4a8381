using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

/// <summary>The slips of the first commit that stopped a job (each failed before its mend).</summary>
public class MendTests
{
    [Fact]
    public void ChargerTriggersOnItsSidewaysDistanceToThePlayer()
    {
        Launch();
        Play(1);
        Do("wait 8");
        var charger = Get<BoostAI>("Section/Charger");
        Assert.False(charger.triggered);
        Transform player = Find("Player").transform;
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
        Assert.Null(Find("Gate/Electricity"));
        Assert.Equal(0, Pref("GameOver"));
        Assert.NotNull(GameObject.Find("Player"));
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
        Assert.Equal(6, GameObject.FindGameObjectsWithTag("Player").Length);
        float bar = Get<Image>("GUI Settings/Power Bar").fillAmount;
        Do("button Boost");
        Assert.All(GameObject.FindGameObjectsWithTag("Player"), p => Assert.True(p.GetComponent<PlayerMovement>().boost));
        Assert.InRange(Get<Image>("GUI Settings/Power Bar").fillAmount, bar - 0.41f, bar - 0.39f);
        NoExceptions();
    }

    [Fact]
    public void SfxTurnsTheSoundOffAndOnAndStoresIt()
    {
        Launch();
        Do("call \"Main Camera\" Sfx");
        Assert.Equal((1, 0f), (Pref("Sounds"), AudioListener.volume));
        Do("call \"Main Camera\" Sfx");
        Assert.Equal((0, 1f), (Pref("Sounds"), AudioListener.volume));
        NoExceptions();
    }

    [Fact]
    public void PauseZonePausesTheRun()
    {
        Launch();
        Do("call \"Main Camera\" StartGame 0", "touch 5");
        Assert.Equal(0, Time.timeScale);
        Assert.False(Get<PlayerMovement>("Player").enabled);
        Assert.Contains(Engine.Lines, l => l.Contains("ESCAPE"));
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
        Assert.DoesNotContain(Enumerable.Range(1, 16), n => On("LvlsHolder/" + n));
        Assert.Equal(0, Pref("LvlSelected"));
        NoExceptions();
    }
}
