using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as the example does, with stubs/server.py on this machine in place of the
/// download server, reached as a proxy.
/// </summary>
static class Game {
    static readonly WebProxy server = StartServer();
    static StringWriter printed;

    static WebProxy StartServer() {
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        string root = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "Game.slnx"))) {
            root = Path.GetDirectoryName(root);
        }
        Process python = Process.Start(new ProcessStartInfo("python3", "stubs/server.py " + port) { WorkingDirectory = root, RedirectStandardError = true });
        python.BeginErrorReadLine();
        AppDomain.CurrentDomain.ProcessExit += (s, e) => python.Kill();
        for (int i = 0; i < 50; i++) {
            try {
                new TcpClient("127.0.0.1", port).Dispose();
                break;
            } catch (SocketException) {
                Thread.Sleep(100);
            }
        }
        return new WebProxy("127.0.0.1", port);
    }

    /// <summary>
    /// A first start of the program: no saved progress, the menu loaded and its downloads done.
    /// </summary>
    public static void Start(bool serverUp = true, bool trackView2 = false, int width = 1424, int height = 800) {
        HttpClient.DefaultProxy = serverUp ? server : new WebProxy("127.0.0.1", 1);
        Player.Reset();
        SR.createdMain = false;
        SR.currentStage = SR.currentTrack = SR.maxTrack = 1;
        Screen.width = width;
        Screen.height = height;
        printed = new StringWriter();
        Console.SetOut(printed);
        Host.Start(trackView2);
        Until(() => Printed.Contains("FinishedUpdate"));
        Do("wait 0.2");
    }

    /// <summary>
    /// Frames go on until the condition holds, as a player waits for a download; ten seconds at most.
    /// </summary>
    public static void Until(Func<bool> condition) {
        for (int i = 0; i < 100 && !condition(); i++) {
            Do("wait 0.1");
        }
    }

    /// <summary>
    /// The race scene of stage 0 on the given track, one frame after its start.
    /// </summary>
    public static void Race(int track, int maxTrack = 5) {
        Start();
        SR.currentStage = 0;
        SR.currentTrack = track;
        SR.maxTrack = maxTrack;
        Application.LoadLevel("stage0");
        Do("wait 0.1");
    }

    public static void Do(params string[] commands) {
        foreach (string c in commands) {
            Host.Command(c);
        }
    }

    public static T Find<T>(string name) {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static string Printed { get { return printed.ToString(); } }

    public static string[] Draws(string texture) {
        return Player.Draws.Where(d => d.Contains(texture)).ToArray();
    }
}
