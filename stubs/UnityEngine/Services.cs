// Stand-in for the game engine's services (UnityEngine): Time, Screen, Input (set through Host),
// PlayerPrefs (kept in memory), Debug, Application (level loads are recorded for Host) and WWW
// (a real HTTP fetch in the background that follows the http_proxy setting). Not the engine.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; } = 0.02f;
        public static float time { get; internal set; }
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
        public static int frameCount { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// Screen size is a fixed, writable 1024 by 768 in this stub, while in Unity it is the real
        /// window size and read-only.
        /// </summary>
        public static int width = 1024;
        public static int height = 768;
        public static bool showCursor = true;
        public static bool lockCursor;
    }

    public static class Input
    {
        public static bool GetButton(string name) => Host.held.Contains(name);
        public static bool GetButtonUp(string name) => Host.up.Contains(name);
        public static bool GetKeyDown(string name) => Host.keysDown.Contains(name);
        public static bool GetKeyUp(string name) => Host.keysUp.Contains(name);
        public static float GetAxis(string name) => Host.axes.TryGetValue(name, out var v) ? v : 0;
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetString(string key, string value) => values[key] = value;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        /// <summary>
        /// LogError writes to standard output with a text prefix, where Unity records it as an
        /// error entry in its console.
        /// </summary>
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Application
    {
        public static void LoadLevel(string name) => Host.LoadLevel(name);
        public static void Quit() { Host.QuitRequested = true; Debug.Log("Quit"); }
    }

    public class WWW
    {
        readonly Task<string> fetch;

        public WWW(string url)
        {
            var proxy = Environment.GetEnvironmentVariable("http_proxy") ?? Environment.GetEnvironmentVariable("HTTP_PROXY");
            var handler = new HttpClientHandler { UseProxy = !string.IsNullOrEmpty(proxy) };
            if (handler.UseProxy) handler.Proxy = new WebProxy(proxy);
            var client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) };
            fetch = Task.Run(async () =>
            {
                var response = await client.GetAsync(url);
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadAsStringAsync();
            });
        }

        public bool isDone => fetch.IsCompleted;
        public string error => !isDone ? null : fetch.IsFaulted ? fetch.Exception.GetBaseException().Message : null;
        public string data => isDone && !fetch.IsFaulted ? fetch.Result : "";

        public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
        public static string UnEscapeURL(string s) => WebUtility.UrlDecode(s);
    }
}
