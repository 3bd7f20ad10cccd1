// Stand-in for the game's online score server, which is not rebuilt: a plain HTTP server on
// 127.0.0.1 that registers players, records posted scores and answers the score tables. The game
// keeps its own addresses and reaches it through the http_proxy setting.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

public class ScoreServer
{
    readonly TcpListener listener;
    // Each posted score, as its query fields.
    public readonly List<Dictionary<string, string>> Scores = new List<Dictionary<string, string>>();

    public ScoreServer(int port = 0)
    {
        listener = new TcpListener(IPAddress.Loopback, port);
    }

    public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

    public static void Main(string[] args)
    {
        var server = new ScoreServer(args.Length > 0 ? int.Parse(args[0]) : 8080);
        server.Start();
        Console.WriteLine("Score server on 127.0.0.1:" + server.Port + "; set http_proxy=http://127.0.0.1:" + server.Port);
        Task.Delay(-1).Wait();
    }

    public void Start()
    {
        listener.Start();
        Task.Run(async () =>
        {
            while (true)
            {
                TcpClient client;
                try { client = await listener.AcceptTcpClientAsync(); }
                catch (Exception) { return; }
                _ = Task.Run(() => Serve(client));
            }
        });
    }

    public void Stop() => listener.Stop();

    void Serve(TcpClient client)
    {
        using (client)
        {
            var stream = client.GetStream();
            var request = new StringBuilder();
            var buffer = new byte[4096];
            while (!request.ToString().Contains("\r\n\r\n"))
            {
                var n = stream.Read(buffer, 0, buffer.Length);
                if (n == 0) return;
                request.Append(Encoding.UTF8.GetString(buffer, 0, n));
            }
            // The request line holds the whole address when it comes through a proxy.
            var target = request.ToString().Split(' ')[1];
            var body = Encoding.UTF8.GetBytes(Answer(new Uri(new Uri("http://localhost/"), target)));
            var head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/plain\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
            stream.Write(head, 0, head.Length);
            stream.Write(body, 0, body.Length);
        }
    }

    static Dictionary<string, string> Query(Uri uri) =>
        uri.Query.TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries)
            .Select(p => p.Split('=', 2))
            .ToDictionary(p => p[0], p => p.Length > 1 ? WebUtility.UrlDecode(p[1]) : "");

    static string Get(Dictionary<string, string> q, string key) => q.TryGetValue(key, out var v) ? v : "";

    string Answer(Uri uri)
    {
        var q = Query(uri);
        var page = uri.AbsolutePath.Split('/').Last();
        lock (Scores)
        {
            switch (page)
            {
                case "register_17.asp":
                    // The registration id: the machine address and the MD5 of the email.
                    var email = Get(q, "e");
                    if (!Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$")) return "bad email";
                    return Get(q, "ma") + Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(email))).ToLowerInvariant();
                case "post_score_17.asp":
                    Scores.Add(q);
                    return "ok";
                case "get_scores_17.asp":
                    var table = Scores.Where(s => Get(s, "difficulty") == Get(q, "difficulty"))
                        .OrderByDescending(s => int.TryParse(Get(s, "score"), out var v) ? v : 0)
                        .Take(10).Select((s, i) => (i + 1) + ". " + Get(s, "name") + "  " + Get(s, "score"));
                    return WebUtility.UrlEncode("High scores\n" + string.Join("\n", table));
                case "get_stats_17.asp":
                    var mine = Scores.Where(s => Get(s, "userid") == Get(q, "userid")).ToList();
                    var best = mine.Select(s => int.TryParse(Get(s, "score"), out var v) ? v : 0).DefaultIfEmpty(0).Max();
                    var killed = mine.Sum(s => int.TryParse(Get(s, "killed"), out var v) ? v : 0);
                    return WebUtility.UrlEncode("Games: " + mine.Count + "\nBest score: " + best + "\nTurrets destroyed: " + killed);
                default:
                    return "unknown page";
            }
        }
    }
}
