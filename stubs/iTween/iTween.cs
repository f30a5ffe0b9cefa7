// Stand-in for the iTween tweening library: not the real iTween. Each tween is a component on its
// object that advances with Time.deltaTime (all easings run linear) and sends its oncomplete
// message through SendMessage; a new tween of the same kind on an object replaces the running one.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Launch copies the arguments with lowercased keys; each frame Update counts down the delay, has
/// Begin capture start values once, lets Apply set the state at linear progress t, and on
/// completion removes the component before sending oncomplete.
/// </summary>
public class iTween : MonoBehaviour
{
    string m_Kind;
    Dictionary<string, object> m_Args;
    float m_Time, m_Delay, m_Elapsed;
    bool m_Running;
    Vector3 m_From, m_To;
    float m_FromValue, m_ToValue;
    Transform[] m_Path;
    readonly List<KeyValuePair<GameObject, Color>> m_Colors = new List<KeyValuePair<GameObject, Color>>();

    public static Hashtable Hash(params object[] args)
    {
        Hashtable h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
    public static void MoveBy(GameObject target, Hashtable args) { Launch(target, "moveby", args); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
    public static void PunchScale(GameObject target, Hashtable args) { Launch(target, "punchscale", args); }
    public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, "shake", args); }
    public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "fade", args); }
    public static void ColorTo(GameObject target, Hashtable args) { Launch(target, "color", args); }
    public static void ValueTo(GameObject target, Hashtable args) { Launch(target, "value", args); }
    public static void AudioTo(GameObject target, Hashtable args) { Launch(target, "audio", args); }

    public static void PutOnPath(GameObject target, Transform[] path, float percent)
    {
        target.transform.position = PointOnPath(path, percent);
    }

    public static void Stop(GameObject target)
    {
        foreach (Component c in target.m_Components.ToArray())
            if (c is iTween) DestroyImmediate(c);
    }

    static string Group(string kind) { return kind == "moveby" ? "move" : kind == "fade" ? "color" : kind == "punchscale" ? "scale" : kind; }

    static void Launch(GameObject target, string kind, Hashtable args)
    {
        if (target == null) return;
        if (kind != "value")
            foreach (Component c in target.m_Components.ToArray())
                if (c is iTween && Group(((iTween)c).m_Kind) == Group(kind)) DestroyImmediate(c);
        iTween tween = target.AddComponent<iTween>();
        tween.m_Kind = kind;
        tween.m_Args = new Dictionary<string, object>();
        foreach (DictionaryEntry e in args) tween.m_Args[e.Key.ToString().ToLowerInvariant()] = e.Value;
        // Only time and delay set the duration; a speed argument is ignored here, whereas iTween
        // derives the duration from it.
        tween.m_Time = tween.Number("time", 1);
        tween.m_Delay = tween.Number("delay", 0);
    }

    float Number(string key, float fallback) { object v; return m_Args.TryGetValue(key, out v) ? Convert.ToSingle(v) : fallback; }
    bool Has(string key) { return m_Args.ContainsKey(key); }

    void Begin()
    {
        m_Running = true;
        Transform t = transform;
        switch (m_Kind)
        {
            case "move":
                m_From = t.position;
                if (Has("path")) { m_Path = (Transform[])m_Args["path"]; break; }
                // Targets are always world positions in this stub, which ignores the islocal
                // argument that iTween honours.
                m_To = new Vector3(Number("x", m_From.x), Number("y", m_From.y), Number("z", m_From.z));
                break;
            case "moveby":
                m_From = t.position;
                m_To = m_From + new Vector3(Number("x", 0), Number("y", 0), Number("z", 0));
                break;
            case "scale":
                m_From = t.localScale;
                m_To = new Vector3(Number("x", m_From.x), Number("y", m_From.y), Number("z", m_From.z));
                break;
            case "punchscale":
                m_From = t.localScale;
                m_To = Has("amount") ? (Vector3)m_Args["amount"] : new Vector3(Number("x", 0), Number("y", 0), Number("z", 0));
                break;
            case "shake":
                m_From = t.position;
                m_To = Has("amount") ? (Vector3)m_Args["amount"] : new Vector3(Number("x", 0), Number("y", 0), Number("z", 0));
                break;
            case "fade":
            case "color":
                CollectColors(gameObject);
                break;
            case "value":
                m_FromValue = Number("from", 0);
                m_ToValue = Number("to", 0);
                break;
            case "audio":
                AudioSource source = audio;
                m_FromValue = source != null ? source.volume : 0;
                m_ToValue = Number("volume", m_FromValue);
                break;
        }
    }

    void CollectColors(GameObject go)
    {
        Color? c = GetColor(go);
        if (c.HasValue) m_Colors.Add(new KeyValuePair<GameObject, Color>(go, c.Value));
        foreach (Transform child in go.transform.m_Children) CollectColors(child.gameObject);
    }

    static Color? GetColor(GameObject go)
    {
        if (go.guiTexture != null) return go.guiTexture.color;
        if (go.guiText != null) return go.guiText.material.color;
        if (go.renderer != null) return go.renderer.material.color;
        return null;
    }

    static void SetColor(GameObject go, Color c)
    {
        if (go.guiTexture != null) go.guiTexture.color = c;
        else if (go.guiText != null) go.guiText.material.color = c;
        else if (go.renderer != null) go.renderer.material.color = c;
    }

    Color Target(Color from)
    {
        if (m_Kind == "fade") return new Color(from.r, from.g, from.b, Number("alpha", Number("a", 0)));
        Color to = Has("color") ? (Color)m_Args["color"] : from;
        return new Color(Number("r", to.r), Number("g", to.g), Number("b", to.b), Number("a", to.a));
    }

    /// <summary>
    /// The stub joins points with straight segments, while iTween runs a path through a curved
    /// spline.
    /// </summary>
    static Vector3 PointOnPath(Transform[] path, float percent)
    {
        if (path.Length == 1) return path[0].position;
        float f = Mathf.Clamp01(percent) * (path.Length - 1);
        int i = Math.Min((int)f, path.Length - 2);
        return Vector3.Lerp(path[i].position, path[i + 1].position, f - i);
    }

    void Apply(float t)
    {
        switch (m_Kind)
        {
            case "move":
                transform.position = m_Path != null ? PointOnPath(m_Path, t) : Vector3.Lerp(m_From, m_To, t);
                break;
            case "moveby":
                transform.position = Vector3.Lerp(m_From, m_To, t);
                break;
            case "scale":
                transform.localScale = Vector3.Lerp(m_From, m_To, t);
                break;
            case "punchscale":
                transform.localScale = m_From + m_To * ((float)Math.Sin(t * Math.PI * 2) * (1 - t));
                break;
            case "shake":
                transform.position = t >= 1 ? m_From : m_From + new Vector3(m_To.x * (UnityEngine.Random.value * 2 - 1), m_To.y * (UnityEngine.Random.value * 2 - 1), m_To.z * (UnityEngine.Random.value * 2 - 1)) * (1 - t);
                break;
            case "fade":
            case "color":
                foreach (KeyValuePair<GameObject, Color> kv in m_Colors)
                    if (kv.Key != null) SetColor(kv.Key, Color.Lerp(kv.Value, Target(kv.Value), t));
                break;
            case "value":
                object target;
                GameObject receiver = m_Args.TryGetValue("onupdatetarget", out target) ? (GameObject)target : gameObject;
                if (Has("onupdate")) receiver.SendMessage((string)m_Args["onupdate"], m_FromValue + (m_ToValue - m_FromValue) * t, SendMessageOptions.DontRequireReceiver);
                break;
            case "audio":
                if (audio != null) audio.volume = m_FromValue + (m_ToValue - m_FromValue) * t;
                break;
        }
    }

    void Update()
    {
        if (!m_Running)
        {
            m_Delay -= Time.deltaTime;
            if (m_Delay > 0) return;
            Begin();
        }
        m_Elapsed += Time.deltaTime;
        float t = m_Time <= 0 ? 1 : Mathf.Clamp01(m_Elapsed / m_Time);
        Apply(t);
        if (t < 1) return;
        // Only the loop value repeats; pingPong, which iTween plays back and forth, ends here like
        // a single run.
        if (Has("looptype") && m_Args["looptype"].ToString().ToLowerInvariant() == "loop") { m_Elapsed = 0; return; }
        DestroyImmediate(this);
        object name, target, parameter;
        if (!m_Args.TryGetValue("oncomplete", out name)) return;
        GameObject receiver = m_Args.TryGetValue("oncompletetarget", out target) ? (GameObject)target : gameObject;
        if (receiver == null) return;
        receiver.SendMessage((string)name, m_Args.TryGetValue("oncompleteparams", out parameter) ? parameter : null, SendMessageOptions.DontRequireReceiver);
    }
}
