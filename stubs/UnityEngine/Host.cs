// Stand-in for the Unity engine: the host that runs the frames, fed by the input commands, and prints
// what happens in place of sound and picture.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        public static System.IO.TextWriter Out = Console.Out;

        internal class Invocation
        {
            internal MonoBehaviour owner;
            internal string method;
            internal double due;
            internal float repeat;
        }

        internal static int frame;
        static Action ui;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<(GameObject go, double due)> destroys = new List<(GameObject, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        // Loads the scene asked for, then runs one command a line until the input ends.
        public static void Run(System.IO.TextReader input)
        {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            LoadPending();
            for (string line; (line = input.ReadLine()) != null;)
            {
                try
                {
                    Command(line.Trim());
                }
                catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
                {
                    Out.WriteLine($"cannot read: {line}");
                }
            }
        }

        static void Command(string line)
        {
            if (line == "" || line.StartsWith("#"))
            {
                return;
            }
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            switch (words[0])
            {
                case "press":
                    foreach (var k in Keys(words))
                    {
                        Input.down.Add(k);
                    }
                    Frame();
                    break;
                case "hold":
                    Input.held.UnionWith(Keys(words));
                    break;
                case "release":
                    Input.held.ExceptWith(Keys(words));
                    break;
                case "touch":
                    Input.finger = new Touch { position = new Vector2(float.Parse(words[1]), float.Parse(words[2])), phase = TouchPhase.Began };
                    break;
                case "untouch":
                    if (Input.finger is Touch t)
                    {
                        Input.finger = new Touch { position = t.position, phase = TouchPhase.Ended };
                    }
                    break;
                case "click":
                    ui = () => Click(words[1], words[2]);
                    Frame();
                    break;
                case "pick":
                    int value = int.Parse(words[2]);
                    ui = () =>
                    {
                        if (Found(words[1]) is GameObject go && go.GetComponent<Dropdown>() is Dropdown dropdown)
                        {
                            dropdown.value = value;
                        }
                    };
                    Frame();
                    break;
                case "wait":
                    for (int n = (int)Math.Round(double.Parse(words[1]) / 0.02); n > 0; n--)
                    {
                        Frame();
                    }
                    break;
                case "show":
                    Show();
                    break;
                default:
                    Out.WriteLine($"unknown command: {words[0]}");
                    break;
            }
        }

        static IEnumerable<KeyCode> Keys(string[] words)
        {
            foreach (var w in words.Skip(1))
            {
                if (Input.Key(w) is KeyCode k)
                {
                    yield return k;
                }
                else
                {
                    Out.WriteLine($"unknown key: {w}");
                }
            }
        }

        static GameObject Found(string name)
        {
            var go = GameObject.Find(name);
            if (!go)
            {
                Out.WriteLine($"unknown object: {name}");
            }
            return go;
        }

        // What a UI button's OnClick does: the public method on the object's components.
        static void Click(string name, string method)
        {
            var go = Found(name);
            if (!go)
            {
                return;
            }
            bool called = false;
            foreach (var c in go.components.ToList())
            {
                var m = c.GetType().GetMethod(method, Type.EmptyTypes);
                if (m != null)
                {
                    called = true;
                    Call(c, m, null, method);
                }
            }
            if (!called)
            {
                Out.WriteLine($"unknown method: {name} {method}");
            }
        }

        internal static void Frame()
        {
            frame++;
            // Time advances a fixed 0.02 s times timeScale each frame, however much real time
            // passes, where Unity uses the frame's real duration; so "wait 1" runs round(1 / 0.02)
            // = 50 frames.
            Time.now += 0.02 * Time.timeScale;
            foreach (var b in All<Behaviour>())
            {
                if (b.enabled && !b.started)
                {
                    b.started = true;
                    b.OnStart();
                }
            }
            // FixedUpdate and the physics step run exactly once per frame and not at all while
            // timeScale is 0, where Unity runs them zero or more times per frame to keep pace with
            // fixedDeltaTime.
            if (Time.timeScale > 0f)
            {
                Message("FixedUpdate");
                Physics2D.Step();
            }
            // A button or dropdown acts in the frame's update, as the UI's own events would.
            ui?.Invoke();
            ui = null;
            Message("Update");
            RunTimers();
            Visibility();
            DestroyDue();
            LoadPending();
            PrintTexts();
            Input.EndFrame();
        }

        internal static List<T> All<T>() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

        static void Message(string message)
        {
            foreach (var b in All<MonoBehaviour>())
            {
                if (b.enabled && b.started)
                {
                    Send(b, message);
                }
            }
        }

        // Messages are found by name on the script, private or public.
        internal static void Send(MonoBehaviour b, string message, object arg = null)
        {
            var key = (b.GetType(), message);
            if (!messages.TryGetValue(key, out var m))
            {
                messages[key] = m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            if (m != null)
            {
                Call(b, m, m.GetParameters().Length == 0 ? null : new[] { arg }, message);
            }
        }

        internal static void SendAll(GameObject go, string message, object arg)
        {
            foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
            {
                Send(b, message, arg);
            }
        }

        static void Call(Component c, MethodInfo m, object[] args, string message)
        {
            try
            {
                if (m.Invoke(c, args) is IEnumerator routine && c is MonoBehaviour b)
                {
                    b.StartCoroutine(routine);
                }
            }
            catch (TargetInvocationException e)
            {
                Error(c, message, e.InnerException);
            }
        }

        internal static void Error(Component c, string where, Exception e) =>
            Log($"error in {c.GetType().Name}.{where}: {e.GetType().Name}: {e.Message}");

        static void RunTimers()
        {
            foreach (var i in invokes.ToList())
            {
                if (i.owner && Time.now >= i.due - 1e-6)
                {
                    if (i.repeat > 0f)
                    {
                        i.due += i.repeat;
                    }
                    else
                    {
                        invokes.Remove(i);
                    }
                    Send(i.owner, i.method);
                }
            }
            var ended = new HashSet<Coroutine>();
            for (int n = coroutines.Count, i = 0; i < n; i++)
            {
                var c = coroutines[i];
                if (c.Alive && c.Ready && !c.Step())
                {
                    ended.Add(c);
                }
            }
            coroutines.RemoveAll(ended.Contains);
        }

        // An object whose renderer was in the camera's view and now is not gets OnBecameInvisible.
        static void Visibility()
        {
            foreach (var r in All<Renderer>())
            {
                var p = r.transform.position;
                // The view is a fixed box of ±8.89 by ±5 units around the origin, not the camera's
                // real view as in Unity, and only an object's first Renderer can trigger
                // OnBecameInvisible.
                bool seen = Math.Abs(p.x) <= 8.89f && Math.Abs(p.y) <= 5f;
                if (r.seen && !seen && r == r.gameObject.GetComponent<Renderer>())
                {
                    SendAll(r.gameObject, "OnBecameInvisible", null);
                }
                r.seen = seen;
            }
        }

        static void DestroyDue()
        {
            foreach (var d in destroys.Where(d => d.due <= Time.now + 1e-6).ToList())
            {
                destroys.Remove(d);
                if (d.go)
                {
                    Log($"destroyed {d.go.name}");
                    Remove(d.go);
                }
            }
            coroutines.RemoveAll(c => !c.Alive);
            invokes.RemoveAll(i => !i.owner);
        }

        static void Remove(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (var child in go.transform.children)
            {
                Remove(child.gameObject);
            }
        }

        // Every object of the old scene goes, the new one is built, then each component wakes.
        static void LoadPending()
        {
            var name = SceneManager.pending;
            SceneManager.pending = null;
            if (name == null)
            {
                return;
            }
            if (!SceneManager.scenes.TryGetValue(name, out var build))
            {
                Out.WriteLine($"unknown scene: {name}");
                return;
            }
            objects.ForEach(o => o.destroyed = true);
            objects.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroys.Clear();
            Physics2D.touching.Clear();
            SceneManager.active = name;
            Log($"scene loaded {name}");
            build();
            foreach (var b in All<MonoBehaviour>())
            {
                Send(b, "Awake");
            }
        }

        // Instantiate: the whole hierarchy with every component, references inside it pointed at the copy.
        internal static GameObject Copy(GameObject original, Vector3? position)
        {
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var made = new List<GameObject>();
            GameObject Clone(GameObject o, Transform parent)
            {
                var go = new GameObject(o.name) { activeSelf = o.activeSelf };
                go.transform.parent = parent;
                go.transform.position = o.transform.position;
                go.transform.localScale = o.transform.localScale;
                map[o] = go;
                map[o.transform] = go.transform;
                made.Add(go);
                foreach (var c in o.components.Skip(1))
                {
                    var k = c.Copy();
                    k.gameObject = go;
                    if (k is Behaviour b)
                    {
                        b.started = false;
                    }
                    map[c] = k;
                    go.components.Add(k);
                }
                foreach (var child in o.transform.children)
                {
                    Clone(child.gameObject, go.transform);
                }
                return go;
            }
            var root = Clone(original, null);
            root.name += "(Clone)";
            if (position.HasValue)
            {
                root.transform.position = position.Value;
            }
            foreach (var k in map.Values.OfType<Component>())
            {
                for (var t = k.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.GetValue(k) is Object v && map.TryGetValue(v, out var copy))
                        {
                            f.SetValue(k, copy);
                        }
                    }
                }
            }
            Log($"made {root.name} at {At(root.transform.position)}");
            foreach (var b in made.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
            {
                Send(b, "Awake");
            }
            return root;
        }

        static void PrintTexts()
        {
            foreach (var t in All<Text>().Where(t => t.changed))
            {
                t.changed = false;
                Log($"text {t.gameObject.name}: \"{t.text}\"");
            }
        }

        internal static void Log(string line) => Out.WriteLine($"[{Time.time:0.00}] {line}");

        static string At(Vector3 p) => $"({p.x:0.00}, {p.y:0.00})";

        // A text, slider or dropdown under a disabled canvas is not drawn.
        static bool Drawn(GameObject o) =>
            (!(o.GetComponent<Canvas>() is Canvas c) || c.enabled) && (o.transform.parent is null || Drawn(o.transform.parent.gameObject));

        static void Show()
        {
            Out.WriteLine($"scene {SceneManager.active}, time {Time.time:0.00}");
            foreach (var o in objects.Where(o => o.activeInHierarchy))
            {
                foreach (var c in o.components)
                {
                    string what = c switch
                    {
                        SpriteRenderer r when r.enabled => $"at {At(o.transform.position)} sprite {r.sprite?.name ?? "none"}"
                            + (r.color.Equals(Color.white) ? "" : $" colour {r.color}"),
                        LineRenderer l when l.enabled => $"laser {At(l.points[0])} to {At(l.points[1])}",
                        Canvas canvas when canvas.enabled => "canvas",
                        Text t when Drawn(o) => $"text \"{t.text}\"",
                        Slider s when Drawn(o) => $"slider {s.value:0.00}",
                        Dropdown d when Drawn(o) => $"dropdown {d.value}",
                        AudioSource a when a.isPlaying => "playing",
                        _ => null
                    };
                    if (what != null)
                    {
                        Out.WriteLine($"  {o.name} {what}");
                    }
                }
            }
            if (Time.timeScale == 0f)
            {
                Out.WriteLine("  time paused");
            }
            if (AudioListener.pause)
            {
                Out.WriteLine("  sound paused");
            }
        }
    }
}
