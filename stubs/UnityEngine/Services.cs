// Stand-in for the engine's services: time, input, screen, saved ints, random numbers, log, application, GUI and the renderers' state.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time, deltaTime, fixedDeltaTime = 0.02f;
    }

    public enum TouchPhase { Began }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>The touches are what the example set for this frame.</summary>
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static int touchCount => touches.Length;
    }

    public static class Screen
    {
        /// <summary>
        /// The screen size is fixed at 720 by 1280 here, where Unity reports the device's real
        /// resolution.
        /// </summary>
        public static int width => 720;
        public static int height => 1280;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new();
        static string file;

        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value)
        {
            ints[key] = value;
            if (file != null) File.WriteAllLines(file, ints.Select(p => p.Key + "=" + p.Value));
        }
        public static void DeleteAll() => ints.Clear();

        /// <summary>Stand-in only: keeps the ints in a file, one key=value a line.</summary>
        public static void Load(string path)
        {
            file = path;
            if (!File.Exists(path)) return;
            foreach (var parts in File.ReadAllLines(path).Select(l => l.Split('=')).Where(p => p.Length == 2))
                ints[parts[0]] = int.Parse(parts[1]);
        }
    }

    public static class Random
    {
        static System.Random random = new();
        public static void InitState(int seed) => random = new System.Random(seed);
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static string loadedLevelName;
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        /// <summary>The scene is loaded at the end of the frame.</summary>
        public static void LoadLevel(string name) => Engine.loading = name;
        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
    }

    public class GUIStyle { }

    public static class GUI
    {
        /// <summary>
        /// The button counts as pressed only when this frame's click lies inside the rectangle, and
        /// its text and style are ignored and nothing is drawn, unlike Unity's GUI.Button.
        /// </summary>
        public static bool Button(Rect position, string text, GUIStyle style) => Engine.guiClick is Vector2 p && position.Contains(p);
    }

    public enum TextAnchor { LowerCenter, MiddleCenter }
    public enum TextureFormat { RGB24 }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) { }
        // The screen can be read only once the frame is drawn, in an end-of-frame coroutine.
        public void ReadPixels(Rect source, int destX, int destY)
        {
            if (!Engine.drawn) Debug.Log("error: ReadPixels outside a drawn frame reads no screen");
        }
        public void Apply() { }
    }

    public class TextMesh : Component
    {
        public string text;
        public Color color = Color.white;
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }

    public class AudioSource : Behaviour
    {
        public void Play() => Console.WriteLine("sound: " + name);
    }

    public class Animator : Behaviour
    {
        public readonly Dictionary<string, bool> bools = new();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    public class LineRenderer : Component
    {
        public readonly Vector3[] positions = new Vector3[2];
        public float width;
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        /// <summary>
        /// Only the start width is kept and the end width is ignored, where Unity tapers the line
        /// between the two.
        /// </summary>
        public void SetWidth(float start, float end) => width = start;
    }
}
