using System;
using UnityEngine;

/// <summary>The start: loads the scene named on the command line (0, the runner, by default), runs a
/// frame, then reads the host's commands from standard input, one a line.</summary>
static class Program
{
    static void Main(string[] args)
    {
        Host.Register();
        Engine.UsePrefsFile(Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt");
        // SEED makes a session repeatable: the same spawns, skins of background and tracks.
        if (int.TryParse(Environment.GetEnvironmentVariable("SEED"), out int seed)) UnityEngine.Random.InitState(seed);
        Engine.LoadScene(args.Length > 0 ? int.Parse(args[0]) : 0);
        Engine.Step();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            if (!Host.Run(line)) break;
        }
    }
}
