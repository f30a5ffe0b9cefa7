using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One world for every test: a fresh PlayerPrefs file and a fixed Random seed each time.
public static class World
{
    public static readonly StringBuilder Log = new StringBuilder();

    public static void Fresh()
    {
        // Tests switch the platform to iPhone or Android; each starts back on Windows.
        Application.platform = RuntimePlatform.WindowsPlayer;
        // The news test replaces this with its own server after Fresh.
        Environment.SetEnvironmentVariable("ENDGAMES_API_URL", "http://127.0.0.1:1/");
        // A new GUID per call keeps every test on its own prefs file.
        string prefs = Path.Combine(Path.GetTempPath(), "stinky-test-" + Guid.NewGuid().ToString("N") + ".prefs");
        Environment.SetEnvironmentVariable("STINKY_PREFS", prefs);
        Restart();
    }

    // A new start of the game on the same PlayerPrefs file.
    public static void Restart()
    {
        Log.Clear();
        Simulation.Log = line => Log.AppendLine(line);
        // A fixed seed keeps spawns and random sounds the same on every run.
        Simulation.Reset(1234);
    }

    // The host's commands, one a line, on the scene the host has built.
    public static void Type(params string[] commands)
    {
        foreach (string command in commands) Program.Command(command);
    }

    public static GameObject Find(string name) { return GameObject.Find(name); }

    public static HttpListener StartServer(out string url)
    {
        // Port 0 lets the system pick a free port, which is released and handed to the server.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        url = "http://127.0.0.1:" + port + "/";
        return EndGamesServer.Start(port, Path.Combine(AppContext.BaseDirectory, "data.json"));
    }
}
