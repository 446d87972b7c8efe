// Stand-in for Unity's runtime services: Time, Application and scene loading, AsyncOperation,
// yield instructions, PlayerPrefs (a file under persistentDataPath), Resources (files beside the
// game assembly), TextAsset, WWW (real HTTP), Debug, Screen, SystemInfo, the Android bridge (logs
// only) and the inspector attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get { return Engine.FrameCount; } }
        public static float timeScale = 1f;
        internal static void Advance(float dt)
        {
            unscaledDeltaTime = dt;
            realtimeSinceStartup += dt;
            deltaTime = dt * timeScale;
            time += deltaTime;
        }
        internal static void Reset() { time = deltaTime = unscaledDeltaTime = realtimeSinceStartup = 0; timeScale = 1; }
    }

    public class YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // A scene load: progress advances by itself each frame up to 0.9; the scene activates once
    // allowSceneActivation is true.
    public class AsyncOperation : YieldInstruction
    {
        internal string scene;
        float done;
        public bool allowSceneActivation = true;
        public bool isDone { get; private set; }
        public float progress
        {
            get { return isDone ? 1f : done; }
        }
        internal void Tick()
        {
            done = Math.Min(0.9f, done + 0.1f);
            if (done >= 0.9f && allowSceneActivation)
            {
                Engine.loads.Remove(this);
                Engine.LoadScene(scene);
                isDone = true;
            }
        }
    }

    public static class Application
    {
        static string dataPath;
        public static string loadedLevelName { get; internal set; }
        public static bool isPlaying { get { return true; } }
        // A setting: UNITY_PERSISTENT_DATA_PATH, else a folder under the user's local data.
        public static string persistentDataPath
        {
            get
            {
                if (dataPath == null)
                    dataPath = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH")
                        ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "windup-knight");
                Directory.CreateDirectory(dataPath);
                return dataPath;
            }
            set { dataPath = value; PlayerPrefs.Unload(); }
        }
        public static void LoadLevel(string name) { Engine.LoadSceneLater(name); }
        public static AsyncOperation LoadLevelAsync(string name)
        {
            var op = new AsyncOperation { scene = name };
            Engine.loads.Add(op);
            return op;
        }
        /// <summary>
        /// Only logs the address, unlike Unity, which opens it in the system browser.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs;
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }
        internal static void Unload() { prefs = null; }
        static Dictionary<string, object> Prefs
        {
            get
            {
                if (prefs != null) return prefs;
                prefs = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        string[] p = line.Split('\t');
                        if (p.Length < 3) continue;
                        string v = Uri.UnescapeDataString(p[2]), k = Uri.UnescapeDataString(p[1]);
                        prefs[k] = p[0] == "i" ? (object)int.Parse(v) : v;
                    }
                return prefs;
            }
        }
        public static void Save()
        {
            if (prefs == null) return;
            File.WriteAllLines(FilePath, prefs.Select(kv => (kv.Value is int ? "i" : "s") + "\t"
                + Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(kv.Value.ToString())));
        }
        static T Get<T>(string key, T def) { object v; return Prefs.TryGetValue(key, out v) && v is T ? (T)v : def; }
        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { Prefs[key] = value; }
        public static void SetString(string key, string value) { Prefs[key] = value ?? ""; }
        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
    }

    public class TextAsset : Object
    {
        public TextAsset() { text = ""; }
        internal TextAsset(string text) { this.text = text; }
        public string text { get; private set; }
    }

    public static class Resources
    {
        // The Resources folder beside the game assembly; the path's case is ignored and it has no extension.
        static readonly string Root = Path.Combine(AppContext.BaseDirectory, "Resources");
        public static Object Load(string path)
        {
            string dir = Root;
            string[] parts = path.Replace('\\', '/').Split('/');
            for (int i = 0; i < parts.Length - 1; i++)
            {
                dir = Directory.Exists(dir) ? Directory.GetDirectories(dir).FirstOrDefault(d => string.Equals(Path.GetFileName(d), parts[i], StringComparison.OrdinalIgnoreCase)) : null;
                if (dir == null) return null;
            }
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir).FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), parts[parts.Length - 1], StringComparison.OrdinalIgnoreCase)) : null;
            // Every file found comes back as a TextAsset holding its text, whatever its kind,
            // unlike Unity, which returns the asset in its own type, such as a prefab or a
            // texture.
            return file == null ? null : new TextAsset(File.ReadAllText(file)) { name = Path.GetFileNameWithoutExtension(file) };
        }
    }

    // A real HTTP POST. The engine waits for what is in flight before it resumes coroutines, so a
    // reply is there the frame after the request.
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        static readonly List<WWW> pending = new List<WWW>();
        readonly Task task;
        public string url { get; private set; }
        public bool isDone { get; private set; }
        public string error { get; private set; }
        public byte[] bytes { get; private set; }
        /// <summary>
        /// Jumps from 0 to 1 only once the engine has waited for the reply, unlike Unity's WWW,
        /// whose progress also moves while the reply downloads.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0f; } }

        public WWW(string url, byte[] postData)
        {
            this.url = url;
            task = Send(url, postData);
            pending.Add(this);
        }
        async Task Send(string url, byte[] postData)
        {
            try
            {
                HttpResponseMessage r = await client.PostAsync(url, new ByteArrayContent(postData)).ConfigureAwait(false);
                bytes = await r.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
            }
            catch (Exception e) { error = e.GetBaseException().Message; bytes = new byte[0]; }
        }
        internal static void WaitPending()
        {
            foreach (WWW w in pending) { w.task.Wait(); w.isDone = true; }
            pending.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Engine.Errors.Add(Convert.ToString(message)); Console.WriteLine("Error: " + message); }
        public static void LogException(Exception e) { LogError(e.ToString()); }
        /// <summary>
        /// Draws nothing, unlike Unity, which draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color = default(Color), float duration = 0) { }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720 at 160 dpi, unlike Unity, which reports the real screen.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
        public static float dpi { get { return 160; } }
    }

    public enum DeviceType { Desktop }

    public static class SystemInfo
    {
        /// <summary>
        /// Built from the machine and user names, unlike Unity, which reports a hardware-based
        /// identifier.
        /// </summary>
        public static string deviceUniqueIdentifier { get { return Environment.MachineName + "-" + Environment.UserName; } }
        public static string deviceName { get { return Environment.MachineName; } }
        public static string deviceModel { get { return System.Runtime.InteropServices.RuntimeInformation.OSArchitecture.ToString(); } }
        public static DeviceType deviceType { get { return DeviceType.Desktop; } }
        public static string operatingSystem { get { return System.Runtime.InteropServices.RuntimeInformation.OSDescription; } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
        public static int systemMemorySize
        {
            get
            {
                // Read only from the first line of /proc/meminfo and turned into megabytes. Where
                // that file is absent, this gives 0, while Unity reports the system memory.
                string line = File.Exists("/proc/meminfo") ? File.ReadLines("/proc/meminfo").FirstOrDefault() : null;
                long kb;
                return line != null && long.TryParse(new string(line.Where(char.IsDigit).ToArray()), out kb) ? (int)(kb / 1024) : 0;
            }
        }
        /// <summary>
        /// Fixed values, unlike Unity, which reports the graphics card's memory, name and vendor.
        /// </summary>
        public static int graphicsMemorySize { get { return 0; } }
        public static string graphicsDeviceName { get { return "none"; } }
        public static string graphicsDeviceVendor { get { return "none"; } }
    }

    // There is no Android here: calls are logged and answer defaults. No store purchase completes.
    public class AndroidJavaObject : IDisposable
    {
        protected readonly string className;
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }
        static T Default<T>(string what)
        {
            Debug.Log("Android bridge (not on Android): " + what);
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(what) : default(T);
        }
        public void Call(string methodName, params object[] args) { Default<object>(className + "." + methodName + "(" + string.Join(", ", args) + ")"); }
        public T GetStatic<T>(string fieldName) { return Default<T>(className + "." + fieldName); }
        public void Dispose() { }
    }
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
