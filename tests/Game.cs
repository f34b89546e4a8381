using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh launch through the host, as a player starts the game, and the host's commands.</summary>
static class Game
{
    /// <summary>Forgets the engine's state, PlayerPrefs (unless prefsFile keeps them) and the
    /// scripts' static fields, seeds Random, loads scene and runs its first frame.</summary>
    public static void Launch(int scene = 0, int seed = 1, string prefsFile = null)
    {
        Engine.Reset();
        if (prefsFile != null) Engine.UsePrefsFile(prefsFile);
        typeof(DontDestroySetUP).GetField("created", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
        PlayerPower.Fire = PlayerPower.Beam = PlayerPower.Eye = PlayerPower.Life = PlayerPower.SlowMo = PlayerPower.Ufo = PlayerPower.Skull = false;
        EndMousePosition.Connecting = false;
        Random.InitState(seed);
        Host.Register();
        Engine.LoadScene(scene);
        Engine.Step();
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands) Host.Run(command);
    }

    /// <summary>Starts level (0 endless, 100 Extreme) from the menu and, 2 s in, closes the controls
    /// tutorial that the first run opens.</summary>
    public static void Play(int level)
    {
        Do("call \"Main Camera\" StartGame " + level, "wait 2", "call \"Main Camera\" Continue");
    }

    /// <summary>Runs frames until an object of that name is active (Spectrum spawns them).</summary>
    public static GameObject WaitFor(string name, float seconds = 40)
    {
        for (int i = 0; i < seconds * 60 && GameObject.Find(name) == null; i++) Engine.Step();
        return GameObject.Find(name) ?? throw new Xunit.Sdk.XunitException(name + " never came");
    }

    /// <summary>Completes levels 1 to last in a row through the Retry Panel's Next, then goes home.</summary>
    public static void Complete(int last)
    {
        Do("call \"Main Camera\" StartGame 1");
        for (int n = 1; n <= last; n++)
        {
            Assert.True(On("LvlsHolder/" + n));
            Do("enter Player \"LvlsHolder/" + n + "/FinishLine\"", "wait 0.1", n < last ? "call \"Main Camera\" Restart" : "call \"Main Camera\" Home", "wait 0.1");
        }
    }

    /// <summary>Plays endless runs until the diamonds reach count, then goes home to the menu.</summary>
    public static void Earn(int count)
    {
        Play(0);
        while (Pref("Diamonds") < count) Engine.Step();
        Do("call \"Main Camera\" Home", "wait 0.1");
    }

    public static bool Played(string clip) => Get<AudioSource>("Main Camera").played.Exists(c => c.name == clip);

    public static GameObject Find(string name) => Host.Find(name);
    public static T Get<T>(string name) => Host.Find(name).GetComponent<T>();
    public static int Pref(string key) => PlayerPrefs.GetInt(key);
    public static string Text(string name) => Get<UnityEngine.UI.Text>(name).text;
    public static bool On(string name) => Host.Find(name) is GameObject go && go.activeInHierarchy;
    public static void NoExceptions() => Assert.Empty(Engine.Exceptions);
}
