// Stand-in for the game's score service, which can't be reached here: a small HTTP server on a
// loopback port that answers the version check, takes scores and lists the board, holding the
// scores in memory while it runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Web;

public class ScoreServer
{
    readonly HttpListener listener = new HttpListener();
    readonly string key;
    readonly object version;
    readonly List<KeyValuePair<string, int>> scores = new List<KeyValuePair<string, int>>();

    /// <summary>
    /// With no version number there is no version record.
    /// </summary>
    public ScoreServer(int port, string key, int? version, bool isForce, string intro)
    {
        this.key = key;
        if (version != null)
        {
            this.version = new { nVersion = version.Value, isForce, intro };
        }
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
    }

    public void Start()
    {
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public void Stop()
    {
        listener.Close();
    }

    void Serve()
    {
        while (true)
        {
            HttpListenerContext context;
            try
            {
                context = listener.GetContext();
            }
            catch (Exception)
            {
                return;
            }
            var request = context.Request;
            var query = HttpUtility.ParseQueryString(request.Url.Query);
            string reply = null;
            lock (scores)
            {
                if (request.HttpMethod == "GET" && request.Url.AbsolutePath == "/api/latestVersion")
                {
                    reply = LatestVersion(query["key"], query["gameName"]);
                }
                else if (request.HttpMethod == "POST" && request.Url.AbsolutePath == "/api/score")
                {
                    var form = HttpUtility.ParseQueryString(new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd());
                    reply = Score(form["key"], form["name"], form["score"]);
                }
                else if (request.HttpMethod == "GET" && request.Url.AbsolutePath == "/api/rank")
                {
                    reply = Rank(query["key"]);
                }
            }
            if (reply == null)
            {
                context.Response.StatusCode = 404;
                reply = string.Empty;
            }
            var body = Encoding.UTF8.GetBytes(reply);
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }

    string LatestVersion(string givenKey, string gameName)
    {
        if (givenKey != key)
        {
            return Reply(-1, "wrong key", null);
        }
        if (string.IsNullOrEmpty(gameName))
        {
            return Reply(0, "missing gameName", null);
        }
        if (version == null)
        {
            return Reply(-4, "no version record", null);
        }
        return Reply(1, "ok", version);
    }

    string Score(string givenKey, string name, string score)
    {
        if (givenKey != key)
        {
            return Reply(-1, "wrong key", null);
        }
        if (string.IsNullOrEmpty(name) || !int.TryParse(score, out var points))
        {
            return Reply(0, "missing or wrong field", null);
        }
        if (scores.Any(s => s.Key == name))
        {
            return Reply(-2, "name already on the board", null);
        }
        scores.Add(new KeyValuePair<string, int>(name, points));
        return Reply(1, "ok", null);
    }

    string Rank(string givenKey)
    {
        if (givenKey != key)
        {
            return Reply(-1, "wrong key", null);
        }
        return Reply(1, "ok", scores.OrderByDescending(s => s.Value).Select(s => new { name = s.Key, score = s.Value }).ToList());
    }

    // The game reads member 0 as the code and member 2 as the list, so the order stays.
    static string Reply(int code, string msg, object data)
    {
        return JsonSerializer.Serialize(new { code, msg, data });
    }

    /// <summary>
    /// --port N --key K [--version N [--force] [--intro TEXT]]
    /// </summary>
    public static void Main(string[] args)
    {
        var settings = new Dictionary<string, string>();
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--force")
            {
                settings["force"] = "true";
            }
            else if (args[i].StartsWith("--") && i + 1 < args.Length)
            {
                settings[args[i].Substring(2)] = args[++i];
            }
        }
        settings.TryGetValue("version", out var version);
        settings.TryGetValue("intro", out var intro);
        var server = new ScoreServer(int.Parse(settings.GetValueOrDefault("port", "5080")), settings.GetValueOrDefault("key", string.Empty),
            version == null ? (int?)null : int.Parse(version), settings.ContainsKey("force"), intro ?? string.Empty);
        server.Start();
        Console.WriteLine("score service stand-in on http://127.0.0.1:" + settings.GetValueOrDefault("port", "5080"));
        Thread.Sleep(Timeout.Infinite);
    }
}
