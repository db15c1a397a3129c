using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Plays a game as the example does: a fresh engine with empty PlayerPrefs, then typed commands.
/// </summary>
public static class Play
{
    public static void Reset()
    {
        Engine.Reset();
        MoveConst.activeGlobal = true;
        UnityEngine.Random.InitState(1);
    }

    public static void Start(string game)
    {
        Reset();
        Scenes.Start(game);
    }

    /// <summary>Runs the commands and returns what was printed meanwhile.</summary>
    public static string Run(params string[] commands)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        foreach (var command in commands)
        {
            Program.Run(command);
        }
        return output.ToString();
    }

    public static int Count(string text, string part) => text.Split(part).Length - 1;
}
