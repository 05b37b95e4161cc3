using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts hold static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test's game as the example does, with the saved keys in a file of the test run's
/// own and the score service stand-in on a free loopback port of this machine.
/// </summary>
public static class Play
{
    static readonly int port = FreePort();
    static ScoreServer server;
    static bool prepared;
    static bool standard;

    [ModuleInitializer]
    internal static void Setup()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", Path.Combine(Path.GetTempPath(), "PlayerPrefs-" + Environment.ProcessId + ".txt"));
        Environment.SetEnvironmentVariable("SCORE_SERVICE_URL", "http://127.0.0.1:" + port);
    }

    /// <summary>
    /// The service the next game starts with, with an empty board; a null key leaves it down.
    /// </summary>
    public static void Serve(string key = "YOUR_API_KEY", int? version = 40, bool isForce = false, string intro = "")
    {
        server?.Stop();
        server = key == null ? null : new ScoreServer(port, key, version, isForce, intro);
        server?.Start();
        prepared = true;
        standard = false;
    }

    /// <summary>
    /// A new game on fresh saved keys with the given levels; the service is the prepared one, else
    /// one that announces the game's own version.
    /// </summary>
    public static Game Start(int lv = 1, int lvIndex = 1)
    {
        if (!prepared && !standard)
        {
            Serve();
            standard = true;
        }
        prepared = false;
        PlayerPrefs.DeleteAll();
        if (lv != 1)
        {
            PlayerPrefs.SetInt("lv", lv);
        }
        if (lvIndex != 1)
        {
            PlayerPrefs.SetInt("lvIndex", lvIndex);
        }
        return new Game();
    }

    public static string Url(string path)
    {
        return "http://127.0.0.1:" + port + path;
    }

    /// <summary>
    /// The answer letter that the game generated for question N, hidden from the player.
    /// </summary>
    public static string Letter(Game game, int n)
    {
        return Question(game, n).AnswerText.GetComponent<Text>().text;
    }

    public static ProblemManager Question(Game game, int n)
    {
        return game.Scene.StartTRP.listProblem.Single(p => p.Index == n).GameObject.GetComponent<ProblemManager>();
    }

    /// <summary>
    /// Picks each question's generated letter, or another one for the questions given as wrong,
    /// then submits and confirms.
    /// </summary>
    public static string Answer(Game game, params int[] wrong)
    {
        var count = game.Scene.StartTRP.listProblem.Count;
        for (int n = 1; n <= count; n++)
        {
            var letter = Letter(game, n);
            game.Command("pick " + n + " " + (wrong.Contains(n) ? (letter == "A" ? "B" : "A") : letter));
        }
        game.Command("start");
        return game.Command("yes");
    }

    static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var free = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return free;
    }
}
