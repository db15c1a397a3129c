using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Plays a game as the example does: a fresh engine with empty PlayerPrefs, then typed commands.
/// </summary>
public static class Play
{
    static StringWriter output = new StringWriter();

    public static void Reset()
    {
        Engine.Reset();
        MoveConst.activeGlobal = true;
        UnityEngine.Random.InitState(1);
        output = new StringWriter();
        Console.SetOut(output);
    }

    public static void Start(string game)
    {
        Reset();
        Scenes.Start(game);
    }

    /// <summary>Runs the commands and returns what was printed since the last call.</summary>
    public static string Run(params string[] commands)
    {
        foreach (var command in commands)
        {
            Program.Run(command);
        }
        var text = output.ToString();
        output.GetStringBuilder().Clear();
        return text;
    }

    public static int Count(string text, string part) => text.Split(part).Length - 1;
}
