/*
 * Stand-in for the Unity engine (not Unity's code): the player loop. It keeps the live objects,
 * sends Unity's messages in Unity's order (Awake and OnEnable on activation, Start before the
 * first Update, FixedUpdate and the physics step, Update, coroutines and Invoke, animators,
 * LateUpdate, visibility, end-of-frame destroys and scene loads), and gives the host its few entry
 * points: RegisterScene, LoadScene, Tap, Key, Step, SetClips, MakePrefab and Reset.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Where Debug.Log lines, sounds, banners, URLs and scene loads are printed.</summary>
        public static TextWriter Out = Console.Out;
        public static bool HasQuit { get; internal set; }

        static readonly List<GameObject> live = new List<GameObject>();
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static bool building;
        static int pendingLevel = -1;

        sealed class InvokeEntry
        {
            public MonoBehaviour owner;
            public string name;
            public float at, rate;
        }

        internal static IEnumerable<GameObject> Live { get { return live.ToArray(); } }

        internal static void Print(string line) { Out.WriteLine(line); }

        /// <summary>An exception in a script is printed and the frame goes on, as in Unity.</summary>
        internal static void Report(Exception e, string where)
        {
            Print("[exception] " + e.GetType().Name + ": " + e.Message + " in " + where);
            Print(e.StackTrace);
        }

        // ----- entry points for the host -----

        public static void RegisterScene(int index, Action builder) { builders[index] = builder; }

        /// <summary>Loads a scene now: what is not kept is destroyed, the builder runs, then the
        /// new active objects get Awake and OnEnable.</summary>
        public static void LoadScene(int index)
        {
            foreach (GameObject go in live.Where(g => g.transform.parent == null && !g.keepOnLoad).ToList())
                DestroyNow(go);
            Application.level = index;
            Print("[scene] load " + index);
            Action builder;
            if (!builders.TryGetValue(index, out builder))
            {
                Print("[scene] scene " + index + " is not built yet");
                return;
            }
            var before = new HashSet<GameObject>(live);
            building = true;
            try { builder(); }
            finally { building = false; }
            foreach (GameObject go in live.ToList())
                if (!before.Contains(go) && !go.destroyed && go.transform.parent == null && go.activeInHierarchy) Activate(go);
            ProcessDestroys();
        }

        public static void Tap(float x, float y) { Input.Feed(new Vector3(x, y, 0), null); }

        public static void Key(KeyCode key) { Input.Feed(null, key); }

        public static GameObject MakePrefab(GameObject go)
        {
            foreach (GameObject g in Subtree(go)) { g.isPrefab = true; live.Remove(g); }
            return go;
        }

        public static void SetClips(Animator animator, params AnimationClip[] clips)
        {
            animator.clips = clips.ToDictionary(c => c.name);
            animator.defaultState = clips.Length > 0 ? clips[0].name : null;
            animator.Rebind();
        }

        /// <summary>Destroys everything, kept objects too, and starts time again, as a new run of
        /// the program would; PlayerPrefs are read again from their file.</summary>
        public static void Reset()
        {
            foreach (GameObject go in live.Where(g => g.transform.parent == null).ToList()) DestroyNow(go);
            live.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroyQueue.Clear();
            pendingLevel = -1;
            HasQuit = false;
            Time.Reset();
            Input.Feed(null, null);
            Physics2D.Reset();
            PlayerPrefs.Reload();
            Social.Reset();
            GoogleMobileAds.Api.RewardBasedVideoAd.Reset();
        }

        /// <summary>Runs one frame of 1/60 s.</summary>
        public static void Step()
        {
            Input.BeginFrame();
            Time.Advance();
            for (int pass = 0; pass < 10; pass++)
            {
                var pending = Behaviours().Where(b => !b.started && b.isActiveAndEnabled).ToList();
                if (pending.Count == 0) break;
                foreach (MonoBehaviour b in pending)
                {
                    if (b.started || !b.isActiveAndEnabled) continue;
                    b.started = true;
                    CallMessage(b, "Start");
                }
            }
            // Here FixedUpdate and one physics step run exactly once per frame whenever time
            // moves. Unity instead runs as many fixed steps as fit the elapsed time at
            // fixedDeltaTime, which can be zero or several in one frame.
            if (Time.deltaTime > 0)
            {
                Broadcast("FixedUpdate");
                Physics2D.Step();
            }
            Broadcast("Update");
            RunCoroutines();
            RunInvokes();
            foreach (Animator a in Components<Animator>()) a.Advance();
            Broadcast("LateUpdate");
            Renderer.CheckVisibility(Components<Renderer>());
            ProcessDestroys();
            if (pendingLevel >= 0)
            {
                int level = pendingLevel;
                pendingLevel = -1;
                LoadScene(level);
            }
        }

        // ----- objects -----

        internal static void Register(GameObject go) { live.Add(go); }

        internal static IEnumerable<GameObject> ActiveSubtree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToList())
                if (child.gameObject.activeSelf)
                    foreach (GameObject g in ActiveSubtree(child.gameObject)) yield return g;
        }

        internal static IEnumerable<GameObject> Subtree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToList())
                foreach (GameObject g in Subtree(child.gameObject)) yield return g;
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return live.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>().ToList());
        }

        internal static IEnumerable<T> Components<T>() where T : Component
        {
            return live.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).Where(c => !c.destroyed).ToList();
        }

        static void Broadcast(string message)
        {
            foreach (MonoBehaviour b in Behaviours().ToList())
                if (b.started && !b.destroyed && b.isActiveAndEnabled) CallMessage(b, message);
        }

        static bool IsLive(GameObject go) { return !go.isPrefab && !go.destroyed && !building; }

        internal static void ComponentAdded(Component c)
        {
            var b = c as MonoBehaviour;
            if (b != null && IsLive(c.gameObject) && c.gameObject.activeInHierarchy) Wake(b);
        }

        /// <summary>Awake the first time, then OnEnable if the behaviour is enabled.</summary>
        static void Wake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                CallMessage(b, "Awake");
            }
            if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) CallMessage(b, "OnEnable");
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            if (!IsLive(go)) return;
            if (nowActive) Activate(go);
            else Deactivate(go);
        }

        static void Activate(GameObject root)
        {
            foreach (GameObject go in ActiveSubtree(root).ToList())
            {
                foreach (Animator a in go.components.OfType<Animator>()) a.Rebind();
                foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
                {
                    if (!b.destroyed && go.activeInHierarchy) Wake(b);
                }
            }
        }

        static void Deactivate(GameObject root)
        {
            foreach (GameObject go in ActiveSubtree(root).ToList())
            {
                foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
                {
                    StopCoroutines(b, c => true);
                    if (b.enabled && b.awoken) CallMessage(b, "OnDisable");
                }
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            var mb = b as MonoBehaviour;
            if (mb == null || !mb.awoken || !IsLive(b.gameObject) || !b.gameObject.activeInHierarchy) return;
            CallMessage(mb, b.enabled ? "OnEnable" : "OnDisable");
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        static void ProcessDestroys()
        {
            for (int guard = 0; guard < 100; guard++)
            {
                var due = destroyQueue.Where(e => e.Value <= Time.time).ToList();
                if (due.Count == 0) return;
                foreach (var e in due) destroyQueue.Remove(e);
                foreach (var e in due) DestroyNow(e.Key);
            }
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            var go = obj as GameObject;
            if (go == null)
            {
                var c = (Component)obj;
                // Unity refuses to destroy a Transform and logs an error; this stub destroys the
                // Transform's whole GameObject instead.
                if (c is Transform) { DestroyNow(c.gameObject); return; }
                DestroyComponent(c);
                c.gameObject.components.Remove(c);
                return;
            }
            foreach (GameObject g in Subtree(go).Reverse().ToList())
            {
                bool wasActive = g.activeInHierarchy && !g.isPrefab;
                foreach (Component c in g.components.ToList())
                {
                    var b = c as MonoBehaviour;
                    if (b != null && wasActive && b.enabled && b.awoken) CallMessage(b, "OnDisable");
                }
                foreach (Component c in g.components.ToList()) DestroyComponent(c);
                g.destroyed = true;
                live.Remove(g);
            }
            if (go.transform.parentRef != null) go.transform.parentRef.children.Remove(go.transform);
        }

        static void DestroyComponent(Component c)
        {
            var b = c as MonoBehaviour;
            if (b != null)
            {
                StopCoroutines(b, x => true);
                invokes.RemoveAll(i => i.owner == b);
                if (b.awoken && !b.gameObject.isPrefab) CallMessage(b, "OnDestroy");
            }
            c.destroyed = true;
        }

        internal static void LoadLevel(int index) { pendingLevel = index; }

        internal static void Quit()
        {
            foreach (MonoBehaviour b in Behaviours()) if (b.awoken) CallMessage(b, "OnApplicationQuit");
            PlayerPrefs.Save();
            HasQuit = true;
        }

        // ----- cloning -----

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            bool wasBuilding = building;
            building = true;
            GameObject copy;
            try
            {
                copy = CloneTree(source, map);
                foreach (var pair in map.ToList())
                {
                    var c = pair.Key as Component;
                    if (c != null && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
                }
            }
            finally { building = wasBuilding; }
            copy.name = source.name + "(Clone)";
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            if (!building && copy.activeInHierarchy) Activate(copy);
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            if (!source.activeSelf) copy.SetActive(false);
            map[source] = copy;
            Transform t = copy.transform;
            t.localPosition = source.transform.localPosition;
            t.localRotation = source.transform.localRotation;
            t.localScale = source.transform.localScale;
            map[source.transform] = t;
            foreach (Component c in source.components.Skip(1))
            {
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.gameObjectRef = copy;
                copy.components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject cc = CloneTree(child.gameObject, map);
                cc.transform.parentRef = t;
                t.children.Add(cc.transform);
            }
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Unity's Instantiate copies only serialized fields. This copies public and
                    // private fields alike, skipping only readonly and [NonSerialized] ones.
                    // Arrays and lists whose elements are not Objects come back from Remap
                    // unchanged, so the clone shares them with the original, where Unity gives the
                    // clone its own copy.
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            if (o != null) { Object m; return map.TryGetValue(o, out m) ? m : o; }
            var array = value as Array;
            if (array != null && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            var list = value as IList;
            if (list != null && value.GetType().IsGenericType && typeof(Object).IsAssignableFrom(value.GetType().GetGenericArguments()[0]))
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }

        // ----- messages -----

        /// <summary>The most derived method of that name whose single parameter (or none) fits.</summary>
        internal static MethodInfo FindMethod(Type type, string name, object arg, bool withArg)
        {
            string key = type.FullName + "." + name + "/" + (withArg && arg != null ? arg.GetType().Name : "-");
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name) continue;
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 0 || (ps.Length == 1 && withArg && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg))))
                    {
                        if (found == null || ps.Length == 1) found = m;
                    }
                }
            }
            methods[key] = found;
            return found;
        }

        internal static void CallMessage(MonoBehaviour b, string message)
        {
            MethodInfo m = FindMethod(b.GetType(), message, null, false);
            if (m != null) Invoke(b, m, null);
        }

        internal static void Invoke(MonoBehaviour b, MethodInfo m, object arg)
        {
            object[] args = m.GetParameters().Length == 0 ? null : new[] { arg };
            object result;
            try { result = m.Invoke(b, args); }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException, b.GetType().Name + "." + m.Name);
                return;
            }
            var routine = result as IEnumerator;
            if (routine != null) StartCoroutine(b, routine, m.Name);
        }

        /// <summary>Calls every method of that name on the object's behaviours.</summary>
        internal static bool SendMessage(GameObject go, string name, object arg, bool withArg)
        {
            bool received = false;
            if (!go.activeInHierarchy) return false;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
            {
                MethodInfo m = FindMethod(b.GetType(), name, arg, withArg);
                if (m == null || b.destroyed) continue;
                received = true;
                Invoke(b, m, arg);
            }
            return received;
        }

        // ----- coroutines and Invoke -----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (!owner.gameObject.activeInHierarchy || owner.gameObject.isPrefab)
            {
                Debug.Log("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, methodName = name, routine = routine };
            c.stack.Push(routine);
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in coroutines.Where(c => c.owner == owner && !c.finished && which(c)).ToList())
            {
                c.finished = true;
                coroutines.Remove(c);
            }
        }

        static void Advance(Coroutine c)
        {
            while (!c.finished)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    Report(e, "a coroutine of " + c.owner.GetType().Name);
                    more = false;
                    c.stack.Clear();
                    c.stack.Push(top);
                }
                if (c.finished) return;
                if (!more)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) { c.finished = true; coroutines.Remove(c); }
                    continue;
                }
                object current = top.Current;
                var nested = current as IEnumerator;
                if (nested != null) { c.stack.Push(nested); continue; }
                c.waitingFor = current;
                c.frameYielded = Time.frameCount;
                var wait = current as WaitForSeconds;
                if (wait != null) c.resumeAt = Time.time + wait.seconds;
                return;
            }
        }

        static bool Ready(Coroutine c)
        {
            object w = c.waitingFor;
            if (w is WaitForSeconds) return Time.time >= c.resumeAt - 1e-6f;
            var other = w as Coroutine;
            if (other != null) return other.finished;
            // Every other yielded value, null included, resumes in the coroutine step of a later
            // frame. Unity resumes WaitForEndOfFrame at the end of the same frame and
            // WaitForFixedUpdate right after FixedUpdate.
            return Time.frameCount > c.frameYielded;
        }

        static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToList())
                if (!c.finished && Ready(c)) Advance(c);
        }

        internal static void AddInvoke(MonoBehaviour owner, string name, float time, float rate)
        {
            invokes.Add(new InvokeEntry { owner = owner, name = name, at = Time.time + time, rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string name)
        {
            invokes.RemoveAll(i => i.owner == owner && (name == null || i.name == name));
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry e in invokes.ToList())
            {
                if (e.at > Time.time + 1e-6f || !invokes.Contains(e)) continue;
                if (e.rate > 0) e.at += e.rate; else invokes.Remove(e);
                MethodInfo m = FindMethod(e.owner.GetType(), e.name, null, false);
                if (m != null && !e.owner.destroyed) Invoke(e.owner, m, null);
            }
        }
    }
}
