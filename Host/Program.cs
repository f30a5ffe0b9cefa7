// The example host: it does Unity's part for the game. It registers a builder for each scene, loads
// the first one, then reads commands from standard input, one a line, and runs simulated frames.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        string scene = "StinkyBoot";
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--scene") scene = args[i + 1];
            if (args[i] == "--platform") Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[i + 1]);
        }
        Start(scene);
        string line;
        while (!Simulation.QuitRequested && (line = Console.ReadLine()) != null) Command(line);
        return 0;
    }

    // A fresh world with the scene builders registered, and the scene loaded.
    public static void Start(string scene)
    {
        RuntimePlatform platform = Application.platform;
        Simulation.Reset(1);
        Application.platform = platform;
        Scenes.Register();
        Simulation.LoadScene(scene);
        Simulation.Step();
    }

    public static void Command(string line)
    {
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        string rest = line.Trim().Substring(words[0].Length).Trim();
        switch (words[0])
        {
            case "wait": Simulation.Run(float.Parse(rest)); break;
            case "tap":
                GameObject tapped = Find(rest);
                if (tapped != null && OnScreen(tapped)) { tapped.SendMessage("OnMouseDown"); Simulation.Step(); }
                break;
            case "touch":
                GameObject touched = Find(rest);
                if (touched != null && OnScreen(touched))
                {
                    Vector2 point = ScreenPoint(touched);
                    Gesture(point, point);
                }
                break;
            case "swipe":
                float from = rest == "left" ? 0.8f : 0.2f, to = rest == "left" ? 0.2f : 0.8f;
                Gesture(new Vector2(from * Screen.width, Screen.height / 2), new Vector2(to * Screen.width, Screen.height / 2));
                break;
            case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest)); Simulation.Step(); break;
            case "click": Input.Click(); Simulation.Step(); break;
            case "fire": Input.PressButton("Fire1"); Simulation.Step(); break;
            case "tilt": Input.acceleration = new Vector3(float.Parse(words[1]), float.Parse(words[2]), float.Parse(words[3])); break;
            case "axis": Input.SetAxis("Horizontal", float.Parse(words[1])); Input.SetAxis("Vertical", float.Parse(words[2])); break;
            case "show": Show(); break;
            case "prefs":
                if (File.Exists(PlayerPrefs.Path)) Console.Write(File.ReadAllText(PlayerPrefs.Path));
                break;
            default: Console.WriteLine("unknown command: " + words[0]); break;
        }
    }

    // a touch that begins at one point and ends at the other on the next frame
    static void Gesture(Vector2 began, Vector2 ended)
    {
        Input.AddTouch(began, TouchPhase.Began);
        Simulation.Step();
        Input.AddTouch(ended, TouchPhase.Ended);
        Simulation.Step();
    }

    static GameObject Find(string name)
    {
        GameObject go = GameObject.Find(name);
        if (go == null) Console.WriteLine("no active object " + name);
        return go;
    }

    // a user reaches a GUI element only where it lies on the screen and takes the touch
    static bool OnScreen(GameObject go)
    {
        Vector2 p = ScreenPoint(go);
        if (go.guiTexture == null || p.x >= 0 && p.x < Screen.width && p.y >= 0 && p.y < Screen.height && go.guiTexture.HitTest(p)) return true;
        Console.WriteLine(go.name + " is not on the screen");
        return false;
    }

    // where an object is on the screen: GUI elements stand in screen fractions
    public static Vector2 ScreenPoint(GameObject go)
    {
        Vector3 p = go.transform.position;
        GUITexture tex = go.guiTexture;
        Rect inset = tex != null ? tex.pixelInset : new Rect();
        return new Vector2(p.x * Screen.width + inset.x + inset.width / 2, p.y * Screen.height + inset.y + inset.height / 2);
    }

    static void Show()
    {
        Console.WriteLine("level " + Application.loadedLevelName + ", timeScale " + Time.timeScale);
        foreach (GUIText text in Simulation.ActiveObjects().Select(go => go.guiText).Where(t => t != null))
            Console.WriteLine("  " + text.name + ": " + text.text.Replace("\n", "\\n"));
    }
}
