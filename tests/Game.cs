/*
 * Starts a game as host/ does, with PlayerPrefs in a file of the test's own.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    public static void Start(params (string key, int value)[] prefs)
    {
        // A new file for each start means values saved by one test never reach another. Each pair
        // is written as key, tab, value, the line format PlayerPrefs reads.
        string file = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
        File.WriteAllLines(file, prefs.Select(p => p.key + "\t" + p.value));
        // PlayerPrefs reloads whenever this path differs from the last one it read, so setting it
        // before Player.Start makes the game see only these values.
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", file);
        Player.Start();
    }

    public static void Do(params string[] commands)
    {
        // A command whose answer is not empty fails the test at that command, and the later
        // commands are not run.
        foreach (string c in commands) Xunit.Assert.Equal("", Player.Run(c));
    }

    public static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();
    public static GameObject Obj(string name) => GameObject.Find(name);
}

static class Battle
{
    /// <summary>Opens the battlefield from the menu, the guide already seen.</summary>
    public static scr_gameController Open(params (string key, int value)[] prefs)
    {
        Game.Start(prefs.Append(("firstTut", 1)).ToArray());
        // 70 frames let the menu's fade finish and the battle scene load; MenuTests sees such a
        // switch after 61.
        Game.Do("scr_Levelswitch.PlayGame", "frames 70");
        Xunit.Assert.Equal(1, Engine.SceneIndex);
        return Game.Find<scr_gameController>();
    }

    public static int Active(string name) => Engine.Live().Count(g => g.name == name);
}
