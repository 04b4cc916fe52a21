// Shared set-up: a fresh save file and the example's main scene, driven through its player commands.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Scene
{
    public static readonly DateTime Launch = new DateTime(2025, 3, 10, 10, 0, 0);
    static string prefsFile;

    static Scene() => AppDomain.CurrentDomain.ProcessExit += (_, _) => File.Delete(prefsFile);

    // A first launch on an empty PlayerPrefs file; with saved values (pairs of key, int or string), a relaunch on them.
    public static MainScene New(params object[] prefs)
    {
        if (prefsFile != null) File.Delete(prefsFile);
        prefsFile = Path.Combine(Path.GetTempPath(), "potiongame-test-" + Guid.NewGuid().ToString("N") + ".json");
        Environment.SetEnvironmentVariable("POTIONGAME_PREFS", prefsFile);
        var scene = MainScene.Load(Launch);
        if (prefs.Length == 0) return scene;
        Save(prefs);
        return MainScene.Load(Launch);
    }

    public static void Save(params object[] prefs)
    {
        for (int i = 0; i < prefs.Length; i += 2)
            if (prefs[i + 1] is string s) PlayerPrefs.SetString((string)prefs[i], s);
            else PlayerPrefs.SetInt((string)prefs[i], (int)prefs[i + 1]);
    }

    // Runs the commands; returns what they printed and said.
    public static string Do(this MainScene scene, params string[] commands) => string.Join("\n", commands.Select(scene.Command));

    public static string Line(this MainScene scene, string prefix) => Lines(scene.Show(), prefix);

    public static string Lines(string show, string prefix) =>
        show.Split('\n').Where(l => l.StartsWith(prefix + ": ")).Select(l => l.Substring(prefix.Length + 2)).FirstOrDefault();

    // Whether the line shows the value at some frame within the next seconds.
    public static bool Shows(this MainScene scene, string prefix, string value, float seconds = 2)
    {
        for (int i = 0; i < seconds * 50; i++, scene.Command("wait 0.02"))
            if (scene.Line(prefix) == value) return true;
        return false;
    }

    public static int Coins(this MainScene scene) => int.Parse(scene.Line("coins"));
    public static int Gems(this MainScene scene) => int.Parse(scene.Line("gems"));
    public static string[] Windows(this MainScene scene) => scene.Line("windows").Split(", ", StringSplitOptions.RemoveEmptyEntries);
    public static string[] Buttons(this MainScene scene) => scene.Line("buttons").Split(", ", StringSplitOptions.RemoveEmptyEntries);

    // Drops the room ingredients of these ids into the pot (the first dragged, the second tapped).
    public static void Fill(this MainScene scene, int a, int b)
    {
        var room = scene.Line("room").Split(' ').ToList();
        scene.Do("drag " + room.IndexOf(a.ToString()), "tap " + room.IndexOf(b.ToString()));
    }

    public static void Brew(this MainScene scene, int a, int b)
    {
        scene.Fill(a, b);
        Assert.Equal("clicked Merge", scene.Command("click Merge"));
    }

    // Waits out the brew, collects it and lets its gold land; returns the discovery line.
    public static string Collect(this MainScene scene)
    {
        var end = PotManager.GetPotEndTime() - Engine.Now;
        if (end.TotalMinutes > 2) scene.Command("sleep " + (end.TotalHours + 0.01).ToString(CultureInfo.InvariantCulture));
        scene.Command("wait " + Math.Max(1, Math.Ceiling(end.TotalSeconds + 1)));
        scene.Do("click Collect", "wait 3");
        return scene.Line("discovery");
    }
}
