// Stand-in for the Unity engine (not Unity's code): the player loop that Unity runs for the game,
// scene loads, frames, Invoke, coroutines, Instantiate, Destroy and touches, as
// ../shared/DESIGN.md lists. Engine is what the host and the tests drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> live = new List<GameObject>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<Invocation> invocations = new List<Invocation>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<KeyValuePair<Object, double>> delayedDestroys = new List<KeyValuePair<Object, double>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static string pendingScene;
        static bool building;
        static int frameCount;

        /// <summary>
        /// Every frame lasts exactly this long times Time.timeScale, unlike Unity, where deltaTime
        /// follows the real length of each frame.
        /// </summary>
        public const float FrameTime = 1f / 60f;

        /// <summary>The scene loaded last.</summary>
        public static string sceneName { get; private set; }

        /// <summary>The live objects, in the order they were made.</summary>
        public static IEnumerable<GameObject> Objects { get { return live.ToArray(); } }

        /// <summary>What a scene file holds: a builder makes its objects and sets their fields.</summary>
        public static void RegisterScene(string name, Action builder) { builders[name] = builder; }

        /// <summary>Destroys everything, kept objects too, and forgets pending work; time starts again.</summary>
        public static void Reset()
        {
            foreach (GameObject go in live.ToArray()) DestroyNow(go);
            invocations.Clear();
            routines.Clear();
            delayedDestroys.Clear();
            LeanTween.Clear();
            pendingScene = null;
            Time.timeScale = 1f;
            Time.time = 0f;
            Input.keysDown.Clear();
        }

        /// <summary>Loads a scene now, as at the end of a frame.</summary>
        public static void LoadSceneNow(string name)
        {
            pendingScene = null;
            foreach (GameObject go in live.Where(g => g.transform.parent == null && !g.keep).ToArray())
                DestroyNow(go);
            building = true;
            try { builders[name](); }
            finally { building = false; }
            sceneName = name;
            foreach (GameObject go in live.ToArray()) AwakeObject(go);
            StartAwoken(Behaviours());
        }

        internal static void RequestScene(string name)
        {
            // An unknown scene throws here at once, unlike Unity, whose LoadScene logs an error
            // for a scene it cannot load.
            if (!builders.ContainsKey(name)) throw new ArgumentException("no scene named " + name);
            pendingScene = name;
        }

        public static void RunSeconds(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames; i++) Frame();
        }

        public static void Frame()
        {
            frameCount++;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;

            MonoBehaviour[] behaviours = Behaviours();
            StartAwoken(behaviours);
            foreach (MonoBehaviour mb in behaviours)
                if (mb.started && !mb.destroyed && mb.isActiveAndEnabled)
                    Send(mb, "Update");

            RunDueInvocations();
            foreach (Routine routine in routines.ToArray())
                if (routine.frame < frameCount && Time.time + 1e-6 >= routine.resumeAt)
                    Step(routine);
            routines.RemoveAll(r => r.done || !Alive(r.owner));

            LeanTween.Update(Time.deltaTime);
            foreach (var entry in delayedDestroys.Where(d => Time.time + 1e-6 >= d.Value).ToArray())
            {
                delayedDestroys.Remove(entry);
                Destroy(entry.Key, 0f);
            }
            Input.keysDown.Clear();
            if (pendingScene != null) LoadSceneNow(pendingScene);
        }

        /// <summary>Start, once, before a behaviour's first Update.</summary>
        static void StartAwoken(MonoBehaviour[] behaviours)
        {
            foreach (MonoBehaviour mb in behaviours)
                if (mb.awoken && !mb.started && !mb.destroyed && mb.isActiveAndEnabled)
                {
                    mb.started = true;
                    // Start is called as a plain method, so a Start written as an IEnumerator only
                    // creates its enumerator here; Unity runs such a Start as a coroutine.
                    Send(mb, "Start");
                }
        }

        /// <summary>A touch on the object: OnMouseDown reaches it only while it is active and has an enabled BoxCollider2D.</summary>
        public static bool Tap(GameObject go)
        {
            BoxCollider2D collider = go == null ? null : go.GetComponent<BoxCollider2D>();
            if (collider == null || !collider.enabled || !go.activeInHierarchy) return false;
            foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>()) Send(mb, "OnMouseDown");
            return true;
        }

        /// <summary>Holds the key down for one frame.</summary>
        public static void PressKey(KeyCode key)
        {
            Input.keysDown.Add(key);
            Frame();
        }

        internal static void Register(GameObject go)
        {
            live.Add(go);
        }

        /// <summary>Takes the object and its children out of the scene: a prefab, never updated or found.</summary>
        public static GameObject MakePrefab(GameObject go)
        {
            foreach (GameObject part in Tree(go))
            {
                part.prefab = true;
                live.Remove(part);
            }
            return go;
        }

        static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToArray())
                foreach (GameObject part in Tree(child.gameObject)) yield return part;
        }

        static MonoBehaviour[] Behaviours()
        {
            return live.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToArray();
        }

        internal static void Activated(GameObject go)
        {
            if (!building && !go.prefab && go.activeInHierarchy) AwakeObject(go);
        }

        static void AwakeObject(GameObject go)
        {
            foreach (GameObject part in Tree(go))
            {
                if (!part.activeInHierarchy) continue;
                foreach (MonoBehaviour mb in part.components.OfType<MonoBehaviour>().ToArray())
                    if (!mb.awoken)
                    {
                        mb.awoken = true;
                        Send(mb, "Awake");
                    }
            }
        }

        static bool Alive(MonoBehaviour mb) { return !mb.destroyed && mb.gameObject.activeInHierarchy; }

        static MethodInfo Method(Type type, string name)
        {
            string key = type.FullName + "." + name;
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            methods[key] = found;
            return found;
        }

        static void Send(MonoBehaviour mb, string message)
        {
            MethodInfo method = Method(mb.GetType(), message);
            if (method == null) return;
            try { method.Invoke(mb, null); }
            catch (TargetInvocationException e) { LogException(mb.GetType().Name + "." + message, e.InnerException); }
        }

        /// <summary>As in Unity, an exception in a script is logged and the frame goes on.</summary>
        static void LogException(string where, Exception e)
        {
            Console.WriteLine("[exception] " + where + ": " + e.GetType().Name + ": " + e.Message);
        }

        // ---- Invoke ----

        class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public double due;
        }

        internal static void Invoke(MonoBehaviour target, string method, float time)
        {
            invocations.Add(new Invocation { target = target, method = method, due = Time.time + time });
        }

        static void RunDueInvocations()
        {
            while (true)
            {
                Invocation next = invocations.Where(i => Time.time + 1e-6 >= i.due).OrderBy(i => i.due).FirstOrDefault();
                if (next == null) return;
                invocations.Remove(next);
                if (!next.target.destroyed) Send(next.target, next.method);
            }
        }

        // ---- Coroutines ----

        class Routine
        {
            public MonoBehaviour owner;
            public Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public int frame;
            public double resumeAt;
            public bool done;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner };
            routine.stack.Push(body);
            routines.Add(routine);
            Step(routine);
            return new Coroutine();
        }

        static void Step(Routine routine)
        {
            while (routine.stack.Count > 0)
            {
                if (!Alive(routine.owner)) break;
                IEnumerator top = routine.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    LogException(routine.owner.GetType().Name + " coroutine", e);
                    break;
                }
                if (!more)
                {
                    routine.stack.Pop();
                    continue;
                }
                routine.frame = frameCount;
                routine.resumeAt = 0;
                if (top.Current is WaitForSeconds wait) routine.resumeAt = Time.time + wait.seconds;
                else if (top.Current is IEnumerator inner) { routine.stack.Push(inner); continue; }
                return;
            }
            routine.done = true;
        }

        // ---- Instantiate and Destroy ----

        internal static T Instantiate<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = Copy(source, map);
            foreach (Object part in map.Values.ToArray()) if (part is Component c) Repoint(c, map);
            copy.transform.parentTransform = null;
            copy.name = source.name + "(Clone)";
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.localRotation = rotation.Value;
            if (!building && copy.activeInHierarchy) AwakeObject(copy);
            return (T)map[original];
        }

        static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject { name = source.name, tag = source.tag };
            copy.SetActive(source.activeSelf);
            map[source] = copy;
            foreach (Component c in source.components)
            {
                // MemberwiseClone copies every field, private and unserialized ones too, whereas
                // Unity's Instantiate carries over only serialized data.
                Component cc = (Component)c.ShallowCopy();
                cc.OnCopied();
                if (cc is MonoBehaviour mb) mb.awoken = mb.started = false;
                copy.Attach(cc);
                map[c] = cc;
            }
            live.Add(copy);
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = Copy(child.gameObject, map);
                childCopy.transform.parentTransform = copy.transform;
                copy.transform.children.Add(childCopy.transform);
            }
            return copy;
        }

        /// <summary>References that lead inside the original lead inside the copy.</summary>
        static void Repoint(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != null && t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(c);
                    Object target;
                    // Only fields holding one Object or an Object array are redirected, so a List
                    // of references still points into the original, unlike Unity, which remaps
                    // references inside serialized lists too.
                    if (value is Object o && map.TryGetValue(o, out target)) field.SetValue(c, target);
                    else if (value is Object[] array && array.Any(e => e != null && map.ContainsKey(e)))
                    {
                        Array copy = (Array)array.Clone();
                        for (int i = 0; i < array.Length; i++)
                            if (array[i] != null && map.TryGetValue(array[i], out target)) copy.SetValue(target, i);
                        field.SetValue(c, copy);
                    }
                }
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj == null || obj.destroyed) return;
            if (t > 0f) { delayedDestroys.Add(new KeyValuePair<Object, double>(obj, Time.time + t)); return; }
            // Destruction happens at once here, unlike Unity, which delays it until after the
            // current Update loop, so later code in the same frame can no longer reach the
            // object's components.
            if (obj is GameObject go) DestroyNow(go);
            else if (obj is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
        }

        static void DestroyNow(GameObject go)
        {
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            // No OnDisable or OnDestroy message is sent to the destroyed behaviours, unlike Unity.
            foreach (GameObject part in Tree(go).ToArray())
            {
                part.destroyed = true;
                foreach (Component c in part.components) c.destroyed = true;
                live.Remove(part);
            }
        }
    }
}
