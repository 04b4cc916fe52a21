// Stand-in for the Unity engine's services: PlayerPrefs (a JSON file), Resources (blank placeholder assets:
// the art is not in the repo), Debug (stderr), Application (printed), SystemInfo, WWW/WWWForm (a real HTTP
// form POST through HttpClient) and JsonUtility (System.Text.Json). Not the real engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
    // Kept in the JSON file named by env POTIONGAME_PREFS (default playerprefs.json in the working folder),
    // read again on Engine.Reset and written on each change.
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> ints = new Dictionary<string, int>();
            public Dictionary<string, string> strings = new Dictionary<string, string>();
        }
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, WriteIndented = true };
        static Store store = new Store();
        static string path;
        static PlayerPrefs() => RuntimeHelpers.RunClassConstructor(typeof(Engine).TypeHandle); // reads the file

        internal static void Load()
        {
            path = Environment.GetEnvironmentVariable("POTIONGAME_PREFS");
            if (string.IsNullOrEmpty(path)) path = "playerprefs.json";
            store = new Store();
            try { if (File.Exists(path)) store = JsonSerializer.Deserialize<Store>(File.ReadAllText(path), options) ?? new Store(); }
            catch (Exception e) { Debug.LogError("PlayerPrefs: cannot read " + path + ": " + e.Message); }
        }

        public static void Save() => File.WriteAllText(path, JsonSerializer.Serialize(store, options));

        static void Put<T>(Dictionary<string, T> into, string key, T value)
        {
            if (into.TryGetValue(key, out var old) && EqualityComparer<T>.Default.Equals(old, value)) return;
            store.ints.Remove(key); store.strings.Remove(key);
            into[key] = value;
            Save();
        }

        public static void SetInt(string key, int value) => Put(store.ints, key, value);
        public static void SetString(string key, string value) => Put(store.strings, key, value ?? "");
        public static int GetInt(string key, int defaultValue = 0) => store.ints.TryGetValue(key, out var v) ? v : defaultValue;
        public static string GetString(string key, string defaultValue = "") => store.strings.TryGetValue(key, out var v) ? v : defaultValue;
        public static bool HasKey(string key) => store.ints.ContainsKey(key) || store.strings.ContainsKey(key);

        public static void DeleteKey(string key)
        {
            if (store.ints.Remove(key) | store.strings.Remove(key)) Save();
        }
    }

    // The art is not in the repo: Load gives a blank asset named after the last part of the path (the same one
    // again for the same path, until Engine.Reset).
    public static class Resources
    {
        internal static readonly Dictionary<(Type, string), Object> cache = new Dictionary<(Type, string), Object>();
        public static T Load<T>(string path) where T : Object
        {
            if (cache.TryGetValue((typeof(T), path), out var hit) && hit) return (T)hit;
            var asset = (T)Activator.CreateInstance(typeof(T), true);
            asset.name = path.Substring(path.LastIndexOf('/') + 1);
            cache[(typeof(T), path)] = asset;
            return asset;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogWarning(object message) => Console.Error.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
        public static void LogException(Exception exception) => Console.Error.WriteLine("Exception: " + exception);
    }

    public static class Application
    {
        public static void OpenURL(string url) => Console.WriteLine("[OpenURL] " + url);
        public static void Quit()
        {
            Console.WriteLine("[Quit]");
            Engine.QuitRequested = true;
        }
    }

    public static class SystemInfo
    {
        // Stable for this machine and user, as a device id is.
        public static string deviceUniqueIdentifier { get; } = Convert.ToHexString(
            SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName))).ToLowerInvariant();
    }

    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
    }

    // An application/x-www-form-urlencoded POST. error is null on success, "<code> <reason>" on an HTTP error
    // status, the exception message on a network failure.
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task task;
        string m_Text = "", m_Error;

        public WWW(string url, WWWForm form)
        {
            task = Task.Run(async () =>
            {
                try
                {
                    using var response = await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
                    m_Text = await response.Content.ReadAsStringAsync();
                    if (!response.IsSuccessStatusCode)
                        m_Error = (int)response.StatusCode + " " + (response.ReasonPhrase ?? response.StatusCode.ToString());
                }
                catch (Exception e) { m_Error = e.Message; }
            });
        }

        public string text { get { WaitDone(); return m_Text; } }
        public string error { get { WaitDone(); return m_Error; } }
        internal bool WaitDone() { task.Wait(); return true; }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }
}
