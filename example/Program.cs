// The engine's part of a player: starts a game, plays frames and feeds the commands typed on standard input.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        // Read before Scenes.Start, because loading the first scene runs each script's Awake at
        // once.
        PlayerPrefs.Load("playerprefs.txt");
        // With no argument, or any name but swing, the menu is loaded first and gameplay is the
        // runner's scene.
        Scenes.Start(args.Length > 0 ? args[0] : "runner");
        string line;
        // Commands run one by one until input ends, and then the program returns without playing
        // further frames.
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    /// <summary>
    /// wait S | touch X [X2] | click NAME | gui X Y | show; blank and # lines are skipped.
    /// </summary>
    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#"))
        {
            return;
        }
        switch (words[0])
        {
            case "wait":
                // Engine.Play runs seconds times 60 frames, rounded, so wait 0.5 plays 30 frames
                // of 1/60 each.
                Engine.Play(float.Parse(words[1]));
                break;
            case "touch":
                // Each X becomes one touch at half the screen height, so touch 100 300 gives two;
                // Engine.Frame empties Input.touches at its end, so they last one frame.
                Input.touches = words.Skip(1).Select(x => new Touch { position = new Vector2(float.Parse(x), Screen.height / 2), phase = TouchPhase.Began }).ToArray();
                Engine.Frame();
                break;
            case "click":
                var target = GameObject.Find(words[1]);
                if (target == null)
                {
                    Console.WriteLine("no active object " + words[1]);
                    break;
                }
                // A full frame runs between down and up, so the object's scripts update once while
                // it is pressed.
                target.SendMessage("OnMouseDown");
                Engine.Frame();
                target.SendMessage("OnMouseUp");
                break;
            case "gui":
                // Frame clears guiClick after OnGUI, so only this frame's OnGUI sees it.
                Engine.guiClick = new Vector2(float.Parse(words[1]), float.Parse(words[2]));
                Engine.Frame();
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("unknown command " + words[0]);
                break;
        }
    }

    // The scene, then each active object that has a text, sprite, animator or collider.
    static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevelName);
        foreach (var go in Engine.objects.Where(o => o.activeInHierarchy))
        {
            var text = go.GetComponent<TextMesh>();
            var sprite = go.GetComponent<SpriteRenderer>();
            var animator = go.GetComponent<Animator>();
            // A collider alone is enough, and then only the name and position are printed.
            if (text != null || sprite != null || animator != null || go.GetComponent<Collider2D>() != null)
            {
                // Scale is printed only when its y differs from 1, so a change in x alone is not
                // shown.
                Console.WriteLine(go.name + " " + go.transform.position
                    + (go.transform.localScale.y != 1 ? " scale " + go.transform.localScale : "")
                    + (text != null ? " \"" + text.text + "\" " + text.color : "")
                    + (sprite != null ? " " + sprite.color : "")
                    + (animator != null ? " " + string.Join(" ", animator.bools.Select(b => b.Key + "=" + b.Value)) : ""));
            }
        }
    }
}
