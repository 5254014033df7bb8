// Stand-in for the Unity engine's services: time, logging, the application and device, PlayerPrefs
// kept in a file, Resources read from the game's shipped JSON data, async operations, web requests,
// IMGUI, rendering types and the script attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text.Json;
using System.Threading.Tasks;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static bool isDebugBuild { get; internal set; }

        /// <summary>
        /// A null message throws here at ToString, unlike Unity, which logs "Null".
        /// </summary>
        public static void Log(object message) { Write(message.ToString()); }
        public static void LogError(object message) { Write("Error: " + message); }

        static void Write(string line)
        {
            Console.WriteLine(line);
            EngineHost.s_log.Add(line);
        }
    }

    public enum RuntimePlatform { LinuxPlayer, IPhonePlayer }

    public static class Application
    {
        internal static string s_lastUrl;

        public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.LinuxPlayer;
        public static string persistentDataPath { get; internal set; } = Path.Combine(AppContext.BaseDirectory, "PlayerData");

        /// <summary>
        /// Only logs and records the URL, and unlike Unity, nothing is opened.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("[Application] OpenURL " + url);
            s_lastUrl = url;
        }

        public static bool CanStreamedLevelBeLoaded(string levelName) { return SceneManager.InBuild(levelName); }
    }

    public static class SystemInfo
    {
        public static string deviceName { get { return Environment.MachineName; } }
    }

    // Values live in memory; Save writes them to a file in persistentDataPath that the next launch reads.
    public static class PlayerPrefs
    {
        /// <summary>
        /// Each value type has its own dictionary, so one key can hold a string, an int and a float
        /// at once, unlike Unity, where a key holds one value.
        /// </summary>
        class Store
        {
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
        }

        static Store s_store;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Store Values
        {
            get
            {
                if (s_store == null)
                {
                    s_store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
                }
                return s_store;
            }
        }

        internal static void Reload() { s_store = null; }

        public static string GetString(string key, string defaultValue = "") { return Values.Strings.TryGetValue(key, out string v) ? v : defaultValue; }
        public static int GetInt(string key, int defaultValue = 0) { return Values.Ints.TryGetValue(key, out int v) ? v : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0) { return Values.Floats.TryGetValue(key, out float v) ? v : defaultValue; }
        public static void SetString(string key, string value) { Values.Strings[key] = value; }
        public static void SetInt(string key, int value) { Values.Ints[key] = value; }
        public static void SetFloat(string key, float value) { Values.Floats[key] = value; }

        /// <summary>
        /// Only this call writes the file, whereas Unity also saves PlayerPrefs when the
        /// application quits.
        /// </summary>
        public static void Save()
        {
            if (s_store == null) return;
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(s_store));
        }
    }

    // One asset for each JSON file in Resources/<path> beside the program, its public fields filled
    // from the file; art fields stay empty.
    public static class Resources
    {
        public static T[] LoadAll<T>(string path) where T : Object
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            List<T> assets = new List<T>();
            if (!Directory.Exists(folder)) return assets.ToArray();
            foreach (string file in Directory.GetFiles(folder, "*.json").OrderBy(f => f))
            {
                T asset = (T)(Object)ScriptableObject.CreateInstance(typeof(T));
                asset.name = Path.GetFileNameWithoutExtension(file);
                foreach (JsonProperty property in JsonDocument.Parse(File.ReadAllText(file)).RootElement.EnumerateObject())
                {
                    FieldInfo field = typeof(T).GetField(property.Name);
                    field.SetValue(asset, property.Value.Deserialize(field.FieldType));
                }
                assets.Add(asset);
            }
            return assets.ToArray();
        }
    }

    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    // Scene loads advance once a frame; completed fires when progress reaches 1.
    public class AsyncOperation
    {
        readonly Action m_apply;

        internal AsyncOperation(Action apply) { m_apply = apply; }

        public float progress { get; private set; }
        public bool isDone { get; private set; }
        public event Action<AsyncOperation> completed;

        /// <summary>
        /// Progress moves by 0.5 per call, so a load ends on the second frame: 0.5, then 1, when
        /// the change is applied and completed fires.
        /// </summary>
        internal void Advance()
        {
            progress = Math.Min(1f, progress + 0.5f);
            if (progress < 1f) return;
            m_apply();
            isDone = true;
            completed?.Invoke(this);
        }
    }

    // A real web request; a coroutine that yields it waits until it is done.
    public class WWW : CustomYieldInstruction
    {
        readonly Task<string> m_request;

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            HttpRequestMessage request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
            if (postData != null) request.Content = new ByteArrayContent(postData);
            foreach (KeyValuePair<string, string> header in headers) request.Headers.TryAddWithoutValidation(header.Key, header.Value);
            m_request = Send(request);
        }

        static async Task<string> Send(HttpRequestMessage request)
        {
            using (HttpClient client = new HttpClient())
            {
                HttpResponseMessage response = await client.SendAsync(request);
                return await response.Content.ReadAsStringAsync();
            }
        }

        public override bool keepWaiting { get { return !m_request.IsCompleted; } }
        public string text { get { return m_request.IsCompletedSuccessfully ? m_request.Result : ""; } }
    }

    public class GUIStyle { }

    // IMGUI: a button is true in the OnGUI pass after the host pressed its caption; labels are kept
    // for the frame.
    public static class GUI
    {
        /// <summary>
        /// Position and style are ignored, and the result is true only when the host's pressed
        /// caption equals text, unlike Unity, which answers a click inside the rectangle.
        /// </summary>
        public static bool Button(Rect position, string text, GUIStyle style) { return text == EngineHost.s_pressed; }
        public static void Label(Rect position, string text, GUIStyle style) { EngineHost.s_labels.Add(text); }
    }

    public class Texture : Object { }
    public class Sprite : Object { }
    public class Material : Object { public Color color = Color.white; }
    public class Camera : Behaviour { }
    public class MeshFilter : Component { }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class MeshRenderer : Renderer { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        /// <summary>
        /// min and max are dropped here, whereas Unity's RangeAttribute keeps them for the
        /// inspector.
        /// </summary>
        public RangeAttribute(float min, float max) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }
}
