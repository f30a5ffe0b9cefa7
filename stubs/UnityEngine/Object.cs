// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour). Not the real Unity engine: a plain simulation that lets the game's scripts run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool m_Destroyed;
        protected string m_Name = "";

        public virtual string name { get { return m_Name; } set { m_Name = value; } }

        public static implicit operator bool(Object o) { return !IsNull(o); }
        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object ob ? this == ob : (o == null && IsNull(this)); }
        public override int GetHashCode() { return base.GetHashCode(); }
        /// <summary>
        /// Gives the bare name in this stub; Unity's Object.ToString also adds the type in
        /// parentheses after the name.
        /// </summary>
        public override string ToString() { return name; }

        public static Object Instantiate(Object original) { return Simulation.Clone(original); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object clone = Simulation.Clone(original);
            Transform t = clone is GameObject g ? g.transform : ((Component)clone).transform;
            t.position = position;
            t.rotation = rotation;
            return clone;
        }
        public static void Destroy(Object obj) { Destroy(obj, 0); }
        public static void Destroy(Object obj, float t) { if (obj) Simulation.QueueDestroy(obj, t); }
        public static void DestroyImmediate(Object obj) { if (obj) Simulation.DestroyNow(obj); }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is GameObject g ? g : ((Component)target).gameObject;
            go.m_DontDestroy = true;
        }
        internal Object ShallowCopy() { return (Object)MemberwiseClone(); }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class GameObject : Object
    {
        internal List<Component> m_Components = new List<Component>();
        internal bool m_Active = true;
        internal bool m_DontDestroy;
        internal bool m_IsPrefab;
        public readonly Transform transform;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            m_Name = name;
            transform = new Transform();
            Attach(transform);
            Simulation.Register(this);
        }

        internal void Attach(Component c)
        {
            c.m_GameObject = this;
            m_Components.Add(c);
        }

        public GameObject gameObject { get { return this; } }

        public bool active
        {
            get { return m_Active; }
            set
            {
                if (m_Active == value) return;
                m_Active = value;
                Simulation.ActiveChanged(this);
            }
        }

        public void SetActiveRecursively(bool state)
        {
            active = state;
            foreach (Transform child in transform.m_Children.ToArray()) child.gameObject.SetActiveRecursively(state);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            Simulation.ComponentAdded(c);
            return c;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components) if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
        public Component GetComponent(string type)
        {
            foreach (Component c in m_Components)
                if (!c.m_Destroyed && c.GetType().Name == type) return c;
            return null;
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool found = false;
            foreach (Component c in m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.m_Destroyed) continue;
                found |= Simulation.Call(mb, methodName, value);
            }
            if (!found && options == SendMessageOptions.RequireReceiver)
                Debug.LogWarning("SendMessage " + methodName + " has no receiver on " + name + "!");
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in Simulation.Objects)
                if (go.m_Active && !go.m_Destroyed && go.m_Name == name) return go;
            return null;
        }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
        public GUIText guiText { get { return GetComponent<GUIText>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject.transform; } }
        public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }

        public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
        public T GetComponent<T>() where T : Component { return m_GameObject.GetComponent<T>(); }
        public Component GetComponent(string type) { return m_GameObject.GetComponent(type); }
        public void SendMessage(string methodName) { m_GameObject.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { m_GameObject.SendMessage(methodName, value); }

        public Renderer renderer { get { return m_GameObject.renderer; } }
        public AudioSource audio { get { return m_GameObject.audio; } }
        public GUITexture guiTexture { get { return m_GameObject.guiTexture; } }
        public GUIText guiText { get { return m_GameObject.guiText; } }
        public Rigidbody rigidbody { get { return m_GameObject.rigidbody; } }
        public Animation animation { get { return m_GameObject.animation; } }
        public Camera camera { get { return m_GameObject.camera; } }
        public ParticleEmitter particleEmitter { get { return m_GameObject.particleEmitter; } }
        public Collider collider { get { return m_GameObject.collider; } }

        // Per-frame work of the engine-side components (animation, audio, physics bodies).
        internal virtual void EngineTick(float deltaTime) { }
        internal virtual void OnCloned() { }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// In this stub this is a plain field, so changing it sends neither OnEnable nor OnDisable.
        /// Unity's enabled property sends them as the value changes.
        /// </summary>
        public bool enabled = true;
    }

    public class Coroutine
    {
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal MonoBehaviour m_Owner;
        internal string m_MethodName;
        internal object m_Wait;
        internal float m_WaitUntil;
        internal bool m_Done;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_Started;
        internal bool m_Awoken;

        public Coroutine StartCoroutine(IEnumerator routine) { return Simulation.StartCoroutine(this, routine, null); }
        public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = Simulation.FindMethod(GetType(), methodName);
            // A name that FindMethod cannot match leaves m null, and this line then throws
            // NullReferenceException. Unity instead logs that the coroutine couldn't be started
            // and carries on.
            return Simulation.StartCoroutine(this, (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new object[] { null }), methodName);
        }
        public void StopCoroutine(string methodName) { Simulation.StopCoroutines(this, methodName); }
        public void Invoke(string methodName, float time) { Simulation.AddInvoke(this, methodName, time, -1); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Simulation.AddInvoke(this, methodName, time, repeatRate); }
        public static void print(object message) { Debug.Log(message); }
    }
}
