// Stand-in for the Unity engine's player loop: not the real engine. It holds the scene's objects,
// sends the script messages by reflection, runs simulated frames of 1/30 s (scaled by
// Time.timeScale), coroutines, Invoke timers, a box-overlap trigger check, Destroy at frame end and
// level loading through scene builders that a host registers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Simulation
    {
        /// <summary>
        /// Every frame lasts exactly this long before timeScale is applied, so Time.deltaTime stays
        /// constant (1/30 s at scale 1, 1/60 s at 0.5). In Unity it follows each real frame's
        /// duration.
        /// </summary>
        public const float FrameTime = 1f / 30f;

        internal static readonly List<GameObject> Objects = new List<GameObject>();
        static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, Object> s_Resources = new Dictionary<string, Object>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<object[]> s_Invokes = new List<object[]>();
        static readonly List<KeyValuePair<Object, float>> s_DestroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly List<MonoBehaviour> s_PendingAwake = new List<MonoBehaviour>();
        static readonly HashSet<(Collider, Collider)> s_Overlaps = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> s_Methods = new Dictionary<(Type, string), MethodInfo>();
        static int s_Building;
        static string s_LevelToLoad;

        public static Action<string> Log = Console.WriteLine;
        public static bool QuitRequested;
        public static readonly List<string> OpenedUrls = new List<string>();

        // Clears the world: objects, timers, time and input, and reads PlayerPrefs again.
        public static void Reset(int randomSeed)
        {
            foreach (GameObject go in Objects.ToArray()) DestroyNow(go);
            Objects.Clear(); s_Coroutines.Clear(); s_Invokes.Clear(); s_DestroyQueue.Clear();
            s_PendingAwake.Clear(); s_Overlaps.Clear(); s_Resources.Clear(); s_Scenes.Clear();
            s_LevelToLoad = null; QuitRequested = false; OpenedUrls.Clear();
            Time.Reset(); Input.Reset(); PlayerPrefs.Load();
            Random.seed = randomSeed;
            Application.loadedLevelName = "";
        }

        public static void RegisterScene(string name, Action builder) { s_Scenes[name] = builder; }
        public static void RegisterResource(string path, Object asset) { s_Resources[path] = asset; }
        internal static Object LoadResource(string path)
        {
            Object o;
            // An unregistered path gives a fresh Texture2D named after the path, whereas Unity's
            // Resources.Load returns null for an asset it cannot find.
            return s_Resources.TryGetValue(path, out o) ? o : new Texture2D { name = path };
        }

        // Takes a built object (and its children) out of the scene: it becomes a prefab to Instantiate.
        public static GameObject MakePrefab(GameObject go)
        {
            go.m_IsPrefab = true;
            Objects.Remove(go);
            s_PendingAwake.RemoveAll(mb => mb.gameObject == go);
            foreach (Transform child in go.transform.m_Children) MakePrefab(child.gameObject);
            return go;
        }

        internal static void Register(GameObject go) { Objects.Add(go); }

        public static List<GameObject> ActiveObjects() { return Objects.FindAll(go => go.m_Active && !go.m_Destroyed); }

        internal static void ComponentAdded(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null || c.gameObject.m_IsPrefab) return;
            if (s_Building > 0 || !c.gameObject.m_Active) s_PendingAwake.Add(mb);
            else AwakeBehaviour(mb);
        }

        static void AwakeBehaviour(MonoBehaviour mb)
        {
            if (mb.m_Awoken || mb.m_Destroyed) return;
            mb.m_Awoken = true;
            Call(mb, "Awake", null);
            Call(mb, "Main", null);
            if (mb.enabled) Call(mb, "OnEnable", null);
        }

        internal static void ActiveChanged(GameObject go)
        {
            if (go.m_IsPrefab || s_Building > 0) return;
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null) continue;
                if (go.m_Active)
                {
                    if (!mb.m_Awoken) { s_PendingAwake.Remove(mb); AwakeBehaviour(mb); }
                    else if (mb.enabled) Call(mb, "OnEnable", null);
                }
                else
                {
                    if (mb.m_Awoken && mb.enabled) Call(mb, "OnDisable", null);
                    s_Coroutines.RemoveAll(co => co.m_Owner == mb);
                }
            }
        }

        // Loads a scene now: destroys all but DontDestroyOnLoad objects and runs its builder.
        public static void LoadScene(string name)
        {
            foreach (GameObject go in Objects.ToArray())
                if (Root(go).m_DontDestroy == false) DestroyNow(go);
            Application.loadedLevelName = name;
            Log("[level] " + name);
            Action builder;
            s_Building++;
            try
            {
                if (s_Scenes.TryGetValue(name, out builder)) builder();
                else Log("[level] no scene builder for " + name + ": loaded as an empty scene");
            }
            finally { s_Building--; }
            foreach (MonoBehaviour mb in s_PendingAwake.ToArray())
                if (mb.gameObject.m_Active) { s_PendingAwake.Remove(mb); AwakeBehaviour(mb); }
        }

        static GameObject Root(GameObject go)
        {
            Transform t = go.transform;
            while (t.parent != null) t = t.parent;
            return t.gameObject;
        }

        internal static void RequestLoad(string name) { s_LevelToLoad = name; }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / FrameTime - 0.001);
            for (int i = 0; i < frames && !QuitRequested; i++) Step();
        }

        // A frame, in Unity's order: Start for new behaviours, physics (and its trigger messages),
        // Update, coroutines, Invoke timers, the engine components, then destroys and level loads.
        public static void Step()
        {
            Time.Advance();
            ForEachBehaviour(mb => StartIfNew(mb));
            RunPhysics();
            // Update is the only per-frame script message here. FixedUpdate, LateUpdate and OnGUI,
            // which Unity also sends, are never called by this loop.
            ForEachBehaviour(mb => { if (StartIfNew(mb)) Call(mb, "Update", null); });
            RunCoroutines();
            RunInvokes();
            foreach (GameObject go in Objects.ToArray())
                if (go.m_Active && !go.m_Destroyed)
                    foreach (Component c in go.m_Components.ToArray()) c.EngineTick(Time.deltaTime);
            foreach (KeyValuePair<Object, float> d in s_DestroyQueue.ToArray())
                if (d.Value <= Time.time) { s_DestroyQueue.Remove(d); DestroyNow(d.Key); }
            Input.EndFrame();
            if (s_LevelToLoad != null)
            {
                string level = s_LevelToLoad;
                s_LevelToLoad = null;
                LoadScene(level);
            }
        }

        static void ForEachBehaviour(Action<MonoBehaviour> action)
        {
            foreach (GameObject go in Objects.ToArray())
            {
                if (!go.m_Active || go.m_Destroyed) continue;
                foreach (Component c in go.m_Components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb != null && mb.enabled && !mb.m_Destroyed && mb.m_Awoken && go.m_Active) action(mb);
                }
            }
        }

        // Start runs once, before a behaviour's first Update; false if it ended the behaviour
        static bool StartIfNew(MonoBehaviour mb)
        {
            if (!mb.m_Started)
            {
                mb.m_Started = true;
                Call(mb, "Start", null);
            }
            return !mb.m_Destroyed && mb.gameObject.m_Active && mb.enabled;
        }

        // ---- messages ----
        internal static MethodInfo FindMethod(Type type, string name)
        {
            MethodInfo found;
            if (s_Methods.TryGetValue((type, name), out found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1) { found = m; break; }
                if (found != null) break;
            }
            s_Methods[(type, name)] = found;
            return found;
        }

        internal static bool Call(MonoBehaviour mb, string name, object arg)
        {
            MethodInfo m = FindMethod(mb.GetType(), name);
            if (m == null) return false;
            object[] args = m.GetParameters().Length == 0 ? null : new object[] { arg };
            object result;
            try { result = m.Invoke(mb, args); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); return true; }
            IEnumerator routine = result as IEnumerator;
            if (routine != null) StartCoroutine(mb, routine, name);
            return true;
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            Coroutine co = new Coroutine { m_Owner = owner, m_MethodName = name };
            co.m_Stack.Push(routine);
            Advance(co);
            if (!co.m_Done) s_Coroutines.Add(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string name)
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
                if (co.m_Owner == owner && co.m_MethodName == name) { co.m_Done = true; s_Coroutines.Remove(co); }
        }

        static bool Ready(Coroutine co)
        {
            object w = co.m_Wait;
            if (w is WaitForSeconds) return Time.time >= co.m_WaitUntil - 0.0001f;
            if (w is WWW) return ((WWW)w).isDone;
            if (w is Coroutine) return ((Coroutine)w).m_Done;
            return true;
        }

        static void Advance(Coroutine co)
        {
            while (co.m_Stack.Count > 0)
            {
                IEnumerator top = co.m_Stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogError(e); more = false; }
                if (!more) { co.m_Stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator) { co.m_Stack.Push((IEnumerator)y); continue; }
                co.m_Wait = y;
                if (y is WaitForSeconds) co.m_WaitUntil = Time.time + ((WaitForSeconds)y).m_Seconds;
                return;
            }
            co.m_Done = true;
        }

        static void RunCoroutines()
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (co.m_Done || co.m_Owner.m_Destroyed) { s_Coroutines.Remove(co); continue; }
                if (!Ready(co)) continue;
                Advance(co);
                if (co.m_Done) s_Coroutines.Remove(co);
            }
        }

        // ---- Invoke ----
        internal static void AddInvoke(MonoBehaviour mb, string name, float time, float rate)
        {
            s_Invokes.Add(new object[] { mb, name, Time.time + time, rate });
        }

        static void RunInvokes()
        {
            foreach (object[] inv in s_Invokes.ToArray())
            {
                MonoBehaviour mb = (MonoBehaviour)inv[0];
                if (mb.m_Destroyed) { s_Invokes.Remove(inv); continue; }
                if (Time.time < (float)inv[2] - 0.0001f) continue;
                if ((float)inv[3] >= 0) inv[2] = (float)inv[2] + Math.Max((float)inv[3], FrameTime);
                else s_Invokes.Remove(inv);
                Call(mb, (string)inv[1], null);
            }
        }

        // ---- physics: velocity moves rigidbodies; overlapping boxes get trigger messages ----
        static void RunPhysics()
        {
            List<Collider> colliders = new List<Collider>();
            foreach (GameObject go in Objects)
            {
                if (!go.m_Active || go.m_Destroyed) continue;
                foreach (Component c in go.m_Components)
                {
                    // Bodies move by velocity alone, with no gravity, forces or collision response
                    // such as Unity's Rigidbody applies.
                    if (c is Rigidbody && !c.m_Destroyed) c.transform.position += ((Rigidbody)c).velocity * Time.deltaTime;
                    if (c is Collider && !c.m_Destroyed && ((Collider)c).enabled) colliders.Add((Collider)c);
                }
            }
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a.gameObject == b.gameObject) continue;
                    if (a.gameObject.rigidbody == null && b.gameObject.rigidbody == null) continue;
                    if (a.Overlaps(b)) now.Add((a, b));
                }
            foreach ((Collider, Collider) pair in now)
                if (!s_Overlaps.Contains(pair)) Trigger(pair, "OnTriggerEnter");
            foreach ((Collider, Collider) pair in new List<(Collider, Collider)>(s_Overlaps))
                if (!now.Contains(pair) && !pair.Item1.m_Destroyed && !pair.Item2.m_Destroyed
                    && pair.Item1.gameObject.m_Active && pair.Item2.gameObject.m_Active) Trigger(pair, "OnTriggerExit");
            s_Overlaps.Clear();
            s_Overlaps.UnionWith(now);
        }

        static void Trigger((Collider, Collider) pair, string message)
        {
            pair.Item1.gameObject.SendMessage(message, pair.Item2, SendMessageOptions.DontRequireReceiver);
            pair.Item2.gameObject.SendMessage(message, pair.Item1, SendMessageOptions.DontRequireReceiver);
        }

        // ---- destroy ----
        internal static void QueueDestroy(Object obj, float delay)
        {
            s_DestroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        /// <summary>
        /// Destroying here sends neither OnDisable nor OnDestroy to the removed behaviours, though
        /// Unity calls both.
        /// </summary>
        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                foreach (Transform child in go.transform.m_Children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in go.m_Components) c.m_Destroyed = true;
                go.m_Destroyed = true;
                if (go.transform.m_Parent != null) go.transform.m_Parent.m_Children.Remove(go.transform);
                Objects.Remove(go);
            }
            else
            {
                Component c = (Component)obj;
                c.m_Destroyed = true;
                c.gameObject.m_Components.Remove(c);
            }
            s_Coroutines.RemoveAll(co => co.m_Owner.m_Destroyed);
        }

        // ---- Instantiate: copies the object, its components and children; references inside the
        // copied hierarchy point at the copies ----
        internal static Object Clone(Object original)
        {
            GameObject source = original is GameObject ? (GameObject)original : ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyHierarchy(source, map);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Value is Component) RemapFields((Component)pair.Value, map);
            Wake(copy);
            return map[original];
        }

        static GameObject CopyHierarchy(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.m_Active = source.m_Active;
            map[source] = copy;
            copy.transform.CopyFrom(source.transform);
            map[source.transform] = copy.transform;
            foreach (Component c in source.m_Components)
            {
                if (c is Transform) continue;
                Component cc;
                if (c.GetType().Assembly == typeof(Simulation).Assembly) cc = (Component)c.ShallowCopy();
                else
                {
                    cc = (Component)Activator.CreateInstance(c.GetType(), true);
                    foreach (FieldInfo f in Fields(c.GetType()))
                        if (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) f.SetValue(cc, f.GetValue(c));
                }
                cc.m_Destroyed = false;
                cc.OnCloned();
                if (cc is MonoBehaviour) { ((MonoBehaviour)cc).m_Awoken = false; ((MonoBehaviour)cc).m_Started = false; }
                copy.Attach(cc);
                map[c] = cc;
            }
            foreach (Transform child in source.transform.m_Children)
            {
                GameObject cc = CopyHierarchy(child.gameObject, map);
                cc.transform.m_Parent = copy.transform;
                copy.transform.m_Children.Add(cc.transform);
            }
            return copy;
        }

        static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
        }

        static void RemapFields(Component c, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in Fields(c.GetType()))
            {
                object v = f.GetValue(c);
                Object o = v as Object;
                if (o != null && map.ContainsKey(o)) f.SetValue(c, map[o]);
                else if (v is Array && typeof(Object).IsAssignableFrom(v.GetType().GetElementType()))
                {
                    Array a = (Array)((Array)v).Clone();
                    for (int i = 0; i < a.Length; i++)
                    {
                        Object e = a.GetValue(i) as Object;
                        if (e != null && map.ContainsKey(e)) a.SetValue(map[e], i);
                    }
                    f.SetValue(c, a);
                }
                else if (v is Array) f.SetValue(c, ((Array)v).Clone());
            }
        }

        static void Wake(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray()) ComponentAdded(c);
            foreach (Transform child in go.transform.m_Children.ToArray()) Wake(child.gameObject);
        }
    }
}
