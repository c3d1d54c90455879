// Stand-in for the Unity player loop (UnityEngine): the scene's objects, the frame with its
// messages, Invoke, coroutines, Destroy, scene loads, and the 2D bodies' motion. There is no
// renderer and no collision solver. The host and the tests drive it through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        private sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double resumeAt;
            public int resumeFrame;
        }

        internal static readonly List<GameObject> roots = new List<GameObject>();
        private static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly List<Object> doomed = new List<Object>();
        private static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        private static readonly HashSet<string> reported = new HashSet<string>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        private const float Gravity = -9.81f;
        private static string pendingScene;
        private static double loadAt;
        private static AsyncOperation pendingLoad;
        private static int loading;
        internal static string activeScene = "";
        internal static double time;
        internal static int frame;
        internal static bool fixedStep;
        internal static readonly System.Random random = new System.Random();

        /// <summary>Called for each component added, before it wakes: the host fills its scene data.</summary>
        public static Action<Component> ComponentAdded;

        /// <summary>Exceptions that scripts threw, which Unity would log and carry on after.</summary>
        public static readonly List<string> Errors = new List<string>();

        /// <summary>The product ids that the store stand-in was asked to charge.</summary>
        public static readonly List<string> Payments = new List<string>();

        public static bool QuitRequested { get; internal set; }

        /// <summary>Whether the source was told to Play and not to Stop since.</summary>
        public static bool Playing(AudioSource source) => source.playing;

        /// <summary>Runs one frame of 1/60 s.</summary>
        public static void Frame()
        {
            frame++;
            time += Time.deltaTime;
            var live = new List<Component>();
            foreach (var root in roots.ToArray()) Collect(root, live);
            foreach (var c in live)
                if (Ready(c) && !c.started)
                {
                    c.started = true;
                    Call(c, "Start");
                }
            // FixedUpdate is sent once each frame, after Update, and the bodies move once after
            // it; Unity instead runs FixedUpdate and its physics on their own fixed step, zero or
            // more times per frame, before Update.
            foreach (var message in new[] { "Update", "FixedUpdate", null, "LateUpdate" })
            {
                fixedStep = message == "FixedUpdate";
                if (message == null) Move(live);
                else
                    foreach (var c in live)
                        if (Ready(c) && c.started) Call(c, message);
                fixedStep = false;
            }
            for (int i = 0; i < invokes.Count; i++)
            {
                var (owner, method, due) = invokes[i];
                if (due > time) continue;
                invokes.RemoveAt(i--);
                if (!owner.destroyed) Call(owner, method);
            }
            RunRoutines(false);
            RunRoutines(true);
            foreach (var obj in doomed.ToArray()) DestroyNow(obj);
            doomed.Clear();
            if (pendingScene != null && time >= loadAt) LoadNow();
            Input.EndFrame();
        }

        /// <summary>Runs frames for the given number of seconds.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < (int)Math.Round(seconds / Time.deltaTime); i++) Frame();
        }

        /// <summary>Holds the key down for the given number of frames, one by default.</summary>
        public static void Press(KeyCode key, int frames = 1) => Input.Press(key, frames);

        public static void PressMouse(int button) => Input.PressMouse(button);

        /// <summary>Clicks a button as a finger would: its onClick runs.</summary>
        public static void Click(UIButton button) => button.Click();

        /// <summary>Makes a prefab: an object outside the scene that only Instantiate brings in.</summary>
        public static GameObject Asset(string name)
        {
            var g = new GameObject(name);
            roots.Remove(g);
            g.isAsset = true;
            return g;
        }

        /// <summary>Clears every object, timer and record, as a fresh start of the player.</summary>
        public static void Reset()
        {
            foreach (var root in roots.ToArray()) DestroyNow(root);
            invokes.Clear();
            routines.Clear();
            doomed.Clear();
            assets.Clear();
            Errors.Clear();
            reported.Clear();
            Payments.Clear();
            pendingScene = null;
            activeScene = "";
            time = 0;
            frame = 0;
            QuitRequested = false;
            Input.Clear();
        }

        /// <summary>The scene's objects in hierarchy order, each with its path.</summary>
        public static IEnumerable<(string path, GameObject obj)> Objects()
        {
            var stack = new Stack<(string, Transform)>();
            for (int i = roots.Count - 1; i >= 0; i--) stack.Push((roots[i].name, roots[i].transform));
            while (stack.Count > 0)
            {
                var (path, t) = stack.Pop();
                yield return (path, t.gameObject);
                for (int i = t.children.Count - 1; i >= 0; i--) stack.Push((path + "/" + t.children[i].gameObject.name, t.children[i]));
            }
        }

        /// <summary>The components on an object, without adding any.</summary>
        public static IReadOnlyList<Component> Components(GameObject g) => g.components;

        private static bool Ready(Component c)
            => c is Behaviour b && b.enabled && !c.destroyed && c.awoken && c.go.activeInHierarchy;

        private static void Collect(GameObject g, List<Component> list)
        {
            if (!g.activeSelf || g.destroyed) return;
            list.AddRange(g.components);
            foreach (var child in g.transform.children.ToArray()) Collect(child.gameObject, list);
        }

        // Velocity moves each awake body, and gravity pulls it by its gravityScale.
        private static void Move(List<Component> live)
        {
            foreach (var c in live)
            {
                if (!(c is Rigidbody2D body) || body.destroyed || body.asleep || !body.go.activeInHierarchy) continue;
                // Gravity and velocity move the body with no collision at all, so a body passes
                // through every collider, unlike Unity's 2D physics, which stops bodies at
                // colliders.
                body.velocity = new Vector2(body.velocity.x, body.velocity.y + Gravity * body.gravityScale * Time.deltaTime);
                var p = body.transform.position;
                body.transform.position = new Vector3(p.x + body.velocity.x * Time.deltaTime, p.y + body.velocity.y * Time.deltaTime, p.z);
            }
        }

        internal static bool IsLive(GameObject g)
        {
            var t = g.transform;
            while (t.parent != null) t = t.parent;
            return !t.gameObject.isAsset && !t.gameObject.destroyed;
        }

        // Wakes the components of an active, live object and its active children, once each.
        internal static void AwakeTree(GameObject g)
        {
            if (loading > 0 || !IsLive(g) || !g.activeInHierarchy) return;
            Wake(g);
        }

        private static void Wake(GameObject g)
        {
            if (!g.activeSelf) return;
            foreach (var c in g.components.ToArray())
                if (!c.awoken)
                {
                    c.awoken = true;
                    // Waking sends only Awake here; Unity also sends OnEnable to each enabled
                    // MonoBehaviour right after its Awake.
                    if (c is MonoBehaviour) Call(c, "Awake");
                }
            foreach (var child in g.transform.children.ToArray()) Wake(child.gameObject);
        }

        /// <summary>Calls a message by name, private ones included, and logs what it throws.</summary>
        public static void Call(Component target, string method, object arg = null)
        {
            var key = (target.GetType(), method, arg == null ? 0 : 1);
            if (!methods.TryGetValue(key, out var m))
            {
                for (var t = key.Item1; m == null && t != null; t = t.BaseType)
                    foreach (var candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (candidate.Name == method && candidate.GetParameters().Length == key.Item3) m = candidate;
                methods[key] = m;
            }
            if (m == null) return;
            try
            {
                m.Invoke(target, arg == null ? null : new[] { arg });
            }
            catch (Exception e)
            {
                Report(target.GetType().Name + "." + method, e is TargetInvocationException t ? t.InnerException : e);
            }
        }

        private static void Report(string where, Exception e)
        {
            string line = where + ": " + e.GetType().Name + ": " + e.Message;
            Errors.Add(line);
            if (reported.Add(line)) Console.Error.WriteLine(line);
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay) => invokes.Add((owner, method, time + delay));

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Step(new Routine { owner = owner, body = body });
            return new Coroutine();
        }

        private static void Step(Routine r)
        {
            try
            {
                if (!r.body.MoveNext()) return;
            }
            catch (Exception e)
            {
                Report(r.owner.GetType().Name + " coroutine", e);
                return;
            }
            if (r.body.Current is WaitForSeconds wait) r.resumeAt = time + wait.seconds;
            r.resumeFrame = frame + 1;
            routines.Add(r);
        }

        private static void RunRoutines(bool endOfFrame)
        {
            foreach (var r in routines.ToArray())
            {
                if (r.owner.destroyed || !r.owner.go.activeInHierarchy)
                {
                    routines.Remove(r);
                    continue;
                }
                object wait = r.body.Current;
                bool ready = wait is WaitForEndOfFrame ? endOfFrame
                    : wait is AsyncOperation op ? op.isDone
                    : wait is WaitForSeconds ? time >= r.resumeAt
                    : frame >= r.resumeFrame;
                if (!ready) continue;
                routines.Remove(r);
                Step(r);
            }
        }

        internal static void Destroy(Object obj)
        {
            if (obj != null) doomed.Add(obj);
        }

        private static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is Component c)
            {
                // Destroying sends no OnDestroy, unlike Unity, which sends it to each destroyed
                // MonoBehaviour that had woken.
                c.go.components.Remove(c);
                c.destroyed = true;
                return;
            }
            var g = (GameObject)obj;
            if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
            roots.Remove(g);
            MarkDestroyed(g);
        }

        private static void MarkDestroyed(GameObject g)
        {
            g.destroyed = true;
            g.transform.destroyed = true;
            foreach (var c in g.components) c.destroyed = true;
            foreach (var child in g.transform.children) MarkDestroyed(child.gameObject);
        }

        internal static GameObject Find(string path)
        {
            var parts = path.Split('/');
            foreach (var root in roots.ToArray())
            {
                var found = FindIn(root, parts);
                if (found != null) return found;
            }
            return null;
        }

        private static GameObject FindIn(GameObject g, string[] parts)
        {
            if (!g.activeSelf) return null;
            if (g.name == parts[0])
            {
                var t = g.transform;
                for (int i = 1; i < parts.Length && t != null; i++)
                    t = t.children.Find(c => c.go.name == parts[i] && c.go.activeSelf);
                if (t != null) return t.gameObject;
            }
            foreach (var child in g.transform.children)
            {
                var found = FindIn(child.gameObject, parts);
                if (found != null) return found;
            }
            return null;
        }

        internal static Camera FindCamera(string tag)
        {
            var live = new List<Component>();
            foreach (var root in roots.ToArray()) Collect(root, live);
            // The camera's own enabled flag is not checked, unlike Unity's Camera.main, which only
            // returns an enabled camera.
            return (Camera)live.Find(c => c is Camera && c.go.tag == tag && c.go.activeInHierarchy);
        }

        // The load comes at the end of the frame that is due after the delay; until then the
        // asking scene runs on.
        internal static AsyncOperation RequestLoad(string scene, float delay)
        {
            pendingScene = scene;
            loadAt = time + delay;
            pendingLoad = new AsyncOperation();
            return pendingLoad;
        }

        // The old scene's objects go, the new scene becomes active, and sceneLoaded lets the host
        // build its objects. They wake together once all are in place.
        private static void LoadNow()
        {
            foreach (var root in roots.ToArray()) DestroyNow(root);
            invokes.Clear();
            routines.Clear();
            activeScene = pendingScene;
            pendingScene = null;
            loading++;
            try
            {
                // The objects that sceneLoaded builds wake only after it returns, unlike Unity,
                // where a loaded scene's objects get Awake and OnEnable before sceneLoaded is
                // raised.
                SceneManager.Raise(new Scene { name = activeScene });
            }
            finally
            {
                loading--;
            }
            foreach (var root in roots.ToArray()) AwakeTree(root);
            pendingLoad.isDone = true;
        }

        // Copies an object with its children, components and their public fields. References to
        // objects inside the copied tree point at the copies, as in Unity.
        internal static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original is Component oc ? oc.gameObject : (GameObject)(Object)original;
            var map = new Dictionary<Object, Object>();
            loading++;
            GameObject copy;
            try
            {
                copy = Copy(source, null, map);
                copy.name = source.name + "(Clone)";
                foreach (var pair in map)
                    if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
            }
            finally
            {
                loading--;
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            AwakeTree(copy);
            return (T)map[original];
        }

        private static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(source.name) { tag = source.tag, layer = source.layer, activeSelf = source.activeSelf };
            map[source] = g;
            map[source.transform] = g.transform;
            if (parent != null) g.transform.Attach(parent);
            g.transform.localPosition = source.transform.localPosition;
            g.transform.localScale = source.transform.localScale;
            g.transform.localEulerAngles = source.transform.localEulerAngles;
            foreach (var c in source.components)
            {
                var nc = (Component)Activator.CreateInstance(c.GetType());
                nc.go = g;
                g.components.Add(nc);
                map[c] = nc;
            }
            foreach (var child in source.transform.children) Copy(child.gameObject, g.transform, map);
            return g;
        }

        // The copied state: public fields, and the values that the stand-in components keep.
        private static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (var t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.IsPublic || t.Assembly == typeof(Engine).Assembly && !f.IsInitOnly && (f.FieldType.IsValueType || f.FieldType == typeof(string)))
                        f.SetValue(to, Remap(f.GetValue(from), map));
        }

        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object o:
                    return map.TryGetValue(o, out var mapped) ? mapped : o;
                case Array a:
                    var array = (Array)a.Clone();
                    for (int i = 0; i < array.Length; i++) array.SetValue(Remap(array.GetValue(i), map), i);
                    return array;
                case List<EventDelegate> list:
                    return list.ConvertAll(d => new EventDelegate((MonoBehaviour)Remap(d.target, map), d.methodName));
                // A list other than an EventDelegate list is the same list in original and copy,
                // whereas Unity gives the copy its own list.
                default:
                    return value;
            }
        }

        internal static Object Load(string path)
        {
            if (assets.TryGetValue(path, out var asset)) return asset;
            var file = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", path + ".xml");
            // A path with no such file gives a new empty prefab named after the path's last part,
            // where Unity's Resources.Load gives null; text assets come from an xml file under a
            // Resources folder beside the program.
            asset = System.IO.File.Exists(file)
                ? new TextAsset(System.IO.File.ReadAllText(file)) { name = path }
                : Asset(path.Substring(path.LastIndexOf('/') + 1));
            return assets[path] = asset;
        }
    }
}
