// Stand-in for Unity's built-in components (Transform, Renderer, Material, GUIText, GUITexture,
// Camera, Animation, AudioSource, ParticleEmitter, Collider, Rigidbody). Not the real Unity engine:
// nothing is drawn or heard; each keeps its state so that the game, a host and tests can read it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // Parenting carries translation only (no parent rotation or scale).
    public class Transform : Component
    {
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();
        Vector3 m_LocalPosition;
        Vector3 m_Euler;
        public Vector3 localScale = Vector3.one;

        public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
        public Vector3 position
        {
            get { return m_Parent == null ? m_LocalPosition : m_Parent.position + m_LocalPosition; }
            set { m_LocalPosition = m_Parent == null ? value : value - m_Parent.position; }
        }
        public Vector3 eulerAngles { get { return m_Euler; } set { m_Euler = Normalize(value); } }
        public Quaternion rotation { get { return new Quaternion { m_Euler = m_Euler }; } set { m_Euler = value.m_Euler; } }
        public Transform parent
        {
            get { return m_Parent; }
            set
            {
                Vector3 world = position;
                if (m_Parent != null) m_Parent.m_Children.Remove(this);
                m_Parent = value;
                if (value != null) value.m_Children.Add(this);
                position = world;
            }
        }

        public void Translate(float x, float y, float z) { m_LocalPosition += new Vector3(x, y, z); }
        public void Rotate(Vector3 eulerAngles, Space relativeTo) { this.eulerAngles = m_Euler + eulerAngles; }

        internal static Vector3 Normalize(Vector3 e)
        {
            return new Vector3(((e.x % 360) + 360) % 360, ((e.y % 360) + 360) % 360, ((e.z % 360) + 360) % 360);
        }
        internal void CopyFrom(Transform t) { m_LocalPosition = t.m_LocalPosition; m_Euler = t.m_Euler; localScale = t.localScale; }
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        public Vector2 mainTextureScale = new Vector2(1, 1);
        public Vector2 mainTextureOffset;
        /// <summary>
        /// This stub stores only "_Color" and ignores any other property name, whereas Unity sets
        /// the named property on the material.
        /// </summary>
        public void SetColor(string propertyName, Color value) { if (propertyName == "_Color") color = value; }
        internal Material Copy() { return (Material)ShallowCopy(); }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
        internal override void OnCloned() { material = material.Copy(); }
    }

    public class GUIElement : Behaviour { }

    public class GUIText : GUIElement
    {
        public string text = "";
        public Material material = new Material();
        internal override void OnCloned() { material = material.Copy(); }
    }

    public class GUITexture : GUIElement
    {
        public Color color = Color.gray;
        public Texture texture;
        public Rect pixelInset;

        // The texture covers its transform's position (in screen fractions), sized by its scale,
        // widened by pixelInset.
        public bool HitTest(Vector3 screenPosition)
        {
            Vector3 p = transform.position, s = transform.localScale;
            float left = p.x * Screen.width - s.x * Screen.width / 2 + pixelInset.x;
            float bottom = p.y * Screen.height - s.y * Screen.height / 2 + pixelInset.y;
            float w = s.x * Screen.width + pixelInset.width, h = s.y * Screen.height + pixelInset.height;
            return enabled && gameObject.active && screenPosition.x >= left && screenPosition.x < left + w
                && screenPosition.y >= bottom && screenPosition.y < bottom + h;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public static Camera main
        {
            get
            {
                // This stub finds the main camera by the object name "Main Camera", while Unity
                // picks the enabled camera tagged MainCamera.
                GameObject go = GameObject.Find("Main Camera");
                return go != null ? go.camera : null;
            }
        }
    }

    public class AnimationClip : Object
    {
        public float length;
    }

    public class AnimationState
    {
        public float speed = 1;
        public float time;
        internal AnimationClip m_Clip;
        internal bool m_Playing;
    }

    // Clips play for their length (scaled by the state's speed), once.
    public class Animation : Behaviour
    {
        public AnimationClip clip;
        public bool playAutomatically = true;
        Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
        bool m_AutoPlayed;

        public void AddClip(AnimationClip clip, string newName)
        {
            clip.name = newName;
            m_States[newName] = new AnimationState { m_Clip = clip };
        }
        /// <summary>
        /// An unknown name throws KeyNotFoundException in this stub, while Unity returns null.
        /// </summary>
        public AnimationState this[string name] { get { return m_States[name]; } }

        public bool Play() { AutoPlay(); return clip != null && Play(clip.name); }
        public bool Play(string animation)
        {
            m_AutoPlayed = true;
            AnimationState state;
            if (!m_States.TryGetValue(animation, out state)) return false;
            foreach (AnimationState s in m_States.Values) s.m_Playing = false;
            state.time = 0;
            state.m_Playing = true;
            return true;
        }
        public bool IsPlaying(string name) { AutoPlay(); AnimationState s; return m_States.TryGetValue(name, out s) && s.m_Playing; }
        public bool isPlaying { get { AutoPlay(); foreach (AnimationState s in m_States.Values) if (s.m_Playing) return true; return false; } }

        void AutoPlay()
        {
            if (m_AutoPlayed) return;
            m_AutoPlayed = true;
            if (playAutomatically && clip != null) Play(clip.name);
        }

        internal override void EngineTick(float deltaTime)
        {
            AutoPlay();
            foreach (AnimationState s in m_States.Values)
            {
                if (!s.m_Playing) continue;
                s.time += deltaTime * s.speed;
                if (s.time >= s.m_Clip.length) s.m_Playing = false;
            }
        }
        internal override void OnCloned()
        {
            Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
            foreach (KeyValuePair<string, AnimationState> kv in m_States)
                states[kv.Key] = new AnimationState { m_Clip = kv.Value.m_Clip, speed = kv.Value.speed };
            m_States = states;
            m_AutoPlayed = false;
        }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    // Keeps what is playing: a clip plays for its length unless it loops; PlayOneShot records its clip.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public float pitch = 1;
        public bool loop;
        public bool isPlaying { get; private set; }
        public AudioClip lastOneShot;
        float m_Time;

        public void Play() { isPlaying = clip != null; m_Time = 0; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1); }
        /// <summary>
        /// This stub ignores the volume scale and only records the clip, while Unity plays the clip
        /// at that scale.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) { lastOneShot = clip; }

        internal override void EngineTick(float deltaTime)
        {
            if (!isPlaying || loop || clip.length <= 0) return;
            m_Time += deltaTime;
            if (m_Time >= clip.length) isPlaying = false;
        }
    }

    public class ParticleEmitter : Component
    {
        public bool emit;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        /// <summary>
        /// Colliders start as triggers in this stub, while Unity's default is false.
        /// </summary>
        public bool isTrigger = true;
        internal virtual bool Overlaps(Collider other) { return false; }
    }

    // An axis-aligned box around the transform's position, sized by size × localScale.
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        Vector3 Min { get { return Centre - Half; } }
        Vector3 Max { get { return Centre + Half; } }
        Vector3 Centre { get { Vector3 s = transform.localScale; return transform.position + new Vector3(center.x * s.x, center.y * s.y, center.z * s.z); } }
        Vector3 Half { get { Vector3 s = transform.localScale; return new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) / 2; } }

        internal override bool Overlaps(Collider other)
        {
            BoxCollider b = other as BoxCollider;
            if (b == null) return false;
            Vector3 aMin = Min, aMax = Max, bMin = b.Min, bMax = b.Max;
            return aMin.x <= bMax.x && aMax.x >= bMin.x && aMin.y <= bMax.y && aMax.y >= bMin.y && aMin.z <= bMax.z && aMax.z >= bMin.z;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;      // moved by it in the physics step
    }
}
