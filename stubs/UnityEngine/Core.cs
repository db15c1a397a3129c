// Stand-in for the game engine's core: objects, components, the scripts' messages, frames and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute { }

    public class Object
    {
        string ownName;
        internal bool dead;
        internal bool Dead => dead || (this is Component c && c.gameObject.dead);

        public string name
        {
            get => this is Component c ? c.gameObject.name : ownName;
            set { if (this is Component c) c.gameObject.name = value; else ownName = value; }
        }

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.Dead, bNull = b is null || b.Dead;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;

        // Clones the whole tree of the object; references inside the tree point at the clone.
        public static Object Instantiate(Object original)
        {
            var map = new Dictionary<Object, Object>();
            var copy = Copy(original as GameObject ?? ((Component)original).gameObject, null, map);
            copy.name += "(Clone)";
            foreach (var c in map.Values.OfType<Component>())
                for (var t = c.GetType(); t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(c, mapped);
            // Every copied script is woken, even on an inactive object; Unity runs Awake only once
            // the object is active.
            foreach (var b in map.Values.OfType<MonoBehaviour>()) b.Wake();
            return map[original];
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { layer = source.layer, active = source.active };
            map[source] = go;
            map[source.transform] = go.transform;
            // The root copy gets no parent and the original's local position; Unity's Instantiate
            // places it at the original's world position.
            go.transform.parent = parent;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localScale = source.transform.localScale;
            foreach (var c in source.components.Skip(1))
            {
                var clone = (Component)c.MemberwiseClone();
                clone.gameObject = go;
                go.components.Add(clone);
                map[c] = clone;
            }
            foreach (var child in source.transform.children) Copy(child.gameObject, go.transform, map);
            return go;
        }

        public static void Destroy(Object obj) => Engine.destroying.Add(obj);
        /// <summary>
        /// Only a GameObject is accepted and a component throws on the cast, unlike Unity, which
        /// keeps the component's object.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new();
        internal bool active = true, kept;
        public int layer;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only the flag changes; no Awake, OnEnable or OnDisable is sent, unlike Unity.
        /// </summary>
        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component, new()
        {
            // An added script gets no Awake until a scene load or its first frame, unlike Unity,
            // which runs it at once on an active object.
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        /// <summary>
        /// Inactive children are searched too, unlike Unity's default, which skips them.
        /// </summary>
        public T GetComponentInChildren<T>() =>
            GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

        // Calls the method on every script of the object that has it, private ones too.
        public void SendMessage(string methodName, object value = null)
        {
            // An object with no such method is passed over silently; Unity's default logs an
            // error.
            foreach (var b in components.OfType<MonoBehaviour>().ToList()) b.Call(methodName, value);
        }
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Transform : Component
    {
        public Vector3 localPosition, localScale = Vector3.one;
        Transform up;
        internal readonly List<Transform> children = new();

        public Transform parent
        {
            get => up;
            // The local position is kept, so the world position moves; Unity's parent setter keeps
            // the world position.
            set { up?.children.Remove(this); up = value; up?.children.Add(this); }
        }
        public Vector3 lossyScale => up == null ? localScale : Vector3.Scale(up.lossyScale, localScale);
        public Vector3 position
        {
            get => up == null ? localPosition : up.position + Vector3.Scale(up.lossyScale, localPosition);
            set
            {
                if (up == null) { localPosition = value; return; }
                Vector3 p = value - up.position, s = up.lossyScale;
                localPosition = new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new();

        // Messages are found by name, public or private, as the engine does; an error is logged and play goes on.
        internal void Call(string name, object value = null)
        {
            if (!methods.TryGetValue((GetType(), name), out var m))
                methods[(GetType(), name)] = m = GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e) { Debug.Log("error in " + GetType().Name + "." + name + ": " + e.InnerException); }
        }
        internal void Wake()
        {
            if (!awoken) { awoken = true; Call("Awake"); }
        }

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.who == this && i.method == methodName);
        public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);
    }

    public class WaitForEndOfFrame { }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>
    /// Stand-in only: the example and the tests play the engine's part through this: scenes, frames and prefabs.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> objects = new();
        internal static readonly List<(MonoBehaviour who, string method, float time)> invokes = new();
        internal static readonly List<(MonoBehaviour who, IEnumerator routine, float time)> routines = new();
        internal static readonly List<(MonoBehaviour who, IEnumerator routine)> endOfFrame = new();
        internal static bool drawn;
        internal static readonly List<Object> destroying = new();
        static readonly Dictionary<string, Action> scenes = new();
        internal static string loading;
        static float fixedTime;
        /// <summary>The GUI click of this frame, in screen pixels.</summary>
        public static Vector2? guiClick;

        public static void Register(string scene, Action build) => scenes[scene] = build;

        /// <summary>Takes an object built in code out of the scene, to be used as a prefab.</summary>
        public static void Prefab(GameObject go)
        {
            objects.Remove(go);
            foreach (var child in go.transform.children) Prefab(child.gameObject);
        }

        public static void Reset()
        {
            foreach (var go in objects.ToList()) Kill(go);
            invokes.Clear();
            routines.Clear();
            endOfFrame.Clear();
            destroying.Clear();
            loading = null;
            Time.time = fixedTime = 0;
            Time.fixedDeltaTime = 0.02f;
            Input.touches = new Touch[0];
            guiClick = null;
            PlayerPrefs.DeleteAll();
        }

        // Destroys every object not kept by DontDestroyOnLoad, builds the scene, then wakes it.
        public static void Load(string scene)
        {
            foreach (var go in objects.Where(o => !Root(o).kept).ToList()) Kill(go);
            Application.loadedLevelName = scene;
            scenes[scene]();
            // Scripts on inactive objects are woken too, which Unity does not do.
            foreach (var b in Scripts()) b.Wake();
        }

        public static void Play(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds * 60); i++) Frame();
        }

        public static void Frame()
        {
            Time.time += 1 / 60f;
            foreach (var b in Scripts().Where(b => !b.started && Runs(b)))
            {
                b.Wake();
                b.started = true;
                b.Call("Start");
            }
            while (fixedTime + Time.fixedDeltaTime <= Time.time)
            {
                fixedTime += Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Send("FixedUpdate");
                Physics2D.Step();
            }
            Time.deltaTime = 1 / 60f;
            // LateUpdate is never sent, unlike Unity.
            Send("Update");
            foreach (var i in invokes.Where(i => i.time <= Time.time).ToList())
            {
                invokes.Remove(i);
                if (!i.who.Dead) i.who.Call(i.method);
            }
            foreach (var r in routines.Where(r => r.time <= Time.time).ToList())
            {
                routines.Remove(r);
                if (!r.who.Dead) Step(r.who, r.routine);
            }
            Send("OnGUI");
            drawn = true;
            foreach (var r in endOfFrame.ToList())
            {
                endOfFrame.Remove(r);
                if (!r.who.Dead) Step(r.who, r.routine);
            }
            drawn = false;
            Input.touches = new Touch[0];
            guiClick = null;
            Flush();
            if (loading == null) return;
            var next = loading;
            loading = null;
            Load(next);
            Flush();
        }

        internal static void Step(MonoBehaviour who, IEnumerator routine)
        {
            if (!routine.MoveNext()) return;
            // A yield of null or of anything else resumes once its time is reached, so one yielded
            // during Update resumes later in the same frame, where Unity waits for the next.
            if (routine.Current is WaitForEndOfFrame) endOfFrame.Add((who, routine));
            else routines.Add((who, routine, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
        }

        static List<MonoBehaviour> Scripts() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        static bool Runs(MonoBehaviour b) => b.enabled && !b.Dead && b.gameObject.activeInHierarchy;
        static void Send(string message)
        {
            foreach (var b in Scripts().Where(b => b.started && Runs(b))) b.Call(message);
        }
        static GameObject Root(GameObject go) => go.transform.parent == null ? go : Root(go.transform.parent.gameObject);

        static void Flush()
        {
            foreach (var o in destroying.ToList())
                if (o is GameObject go) Kill(go);
                else if (o is Component c) { c.dead = true; c.gameObject.components.Remove(c); }
            destroying.Clear();
        }
        static void Kill(GameObject go)
        {
            go.dead = true;
            objects.Remove(go);
            foreach (var child in go.transform.children.ToList()) Kill(child.gameObject);
            go.transform.parent = null;
        }
    }
}
