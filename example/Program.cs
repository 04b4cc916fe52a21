// The start: builds the main scene and runs it on a player's commands read from stdin, one a line.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        // The PlayerPrefs stand-in keeps the save in the file named by POTIONGAME_PREFS.
        if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("POTIONGAME_PREFS")))
            Environment.SetEnvironmentVariable("POTIONGAME_PREFS", Path.GetFullPath("playerprefs.json"));
        var scene = MainScene.Load();
        Console.WriteLine(MainScene.Help);
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0) continue;
            Console.WriteLine("> " + line.Trim());
            Console.WriteLine(scene.Command(line));
            if (line.Trim().ToLowerInvariant() == "quit") break;
        }
    }
}
