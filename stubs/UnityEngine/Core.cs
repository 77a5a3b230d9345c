// Stand-in for UnityEngine's value types and static services: vectors, colours, Time, Debug,
// PlayerPrefs (a plain file), Application, SystemInfo, Resources (files under Resources roots,
// blank art), WWW (a real HTTP GET), JsonUtility, the inspector attributes and the Android bridge.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public Vector3(float x, float y) { this.x = x; this.y = y; z = 0; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
        public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }
        public override bool Equals(object o) { return o is Vector3 v && this == v; }
        public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
    }

    /// <summary>A rotation kept as its Euler angles, each in [0, 360), as Unity reports them.</summary>
    public struct Quaternion
    {
        Vector3 euler;
        public static Quaternion identity { get { return new Quaternion(); } }
        public static Quaternion Euler(float x, float y, float z) { return Euler(new Vector3(x, y, z)); }
        public static Quaternion Euler(Vector3 e) { return new Quaternion { euler = new Vector3(Norm(e.x), Norm(e.y), Norm(e.z)) }; }
        static float Norm(float a) { a %= 360f; if (a < 0) a += 360f; return Math.Abs(a - 360f) < 1e-3f ? 0 : a; }
        public Vector3 eulerAngles { get { return euler; } }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
        public static Color Lerp(Color x, Color y, float t) { return new Color(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t); }
        public static bool operator ==(Color x, Color y) { return Math.Abs(x.r - y.r) + Math.Abs(x.g - y.g) + Math.Abs(x.b - y.b) + Math.Abs(x.a - y.a) < 1e-4f; }
        public static bool operator !=(Color x, Color y) { return !(x == y); }
        public override bool Equals(object o) { return o is Color c && this == c; }
        public override int GetHashCode() { return r.GetHashCode() ^ a.GetHashCode(); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class Time
    {
        /// <summary>
        /// deltaTime starts at Host.Step and changes only when set internally, unlike Unity, which
        /// measures each frame.
        /// </summary>
        public static float deltaTime { get; internal set; } = Host.Step;
    }

    public static class Debug
    {
        /// <summary>Every line logged this run, exceptions included.</summary>
        public static readonly List<string> Lines = new List<string>();
        static void Write(string s) { Lines.Add(s); Console.WriteLine(s); }
        public static void Log(object message) { Write(message == null ? "Null" : message.ToString()); }
        public static void LogError(object message) { Write("Error: " + message); }
        public static void LogException(Exception e) { Write("Exception: " + e); }
    }

    /// <summary>Kept in a plain file whose path the host sets, so a second run continues.</summary>
    public static class PlayerPrefs
    {
        static string file;
        static Dictionary<string, string> values = new Dictionary<string, string>();

        public static string FilePath
        {
            get { return file; }
            set
            {
                file = value;
                values = file != null && File.Exists(file)
                    ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file))
                    : new Dictionary<string, string>();
            }
        }

        /// <summary>
        /// Every Set and Delete rewrites the whole file at once, unlike Unity, which keeps changes
        /// in memory until PlayerPrefs.Save or a normal quit.
        /// </summary>
        static void Save() { if (file != null) File.WriteAllText(file, JsonSerializer.Serialize(values)); }
        static string Get(string key, char kind)
        {
            return values.TryGetValue(key, out string v) && v[0] == kind ? v.Substring(2) : null;
        }

        public static int GetInt(string key, int defaultValue = 0) { string v = Get(key, 'i'); return v == null ? defaultValue : int.Parse(v); }
        public static float GetFloat(string key, float defaultValue = 0) { string v = Get(key, 'f'); return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, 's') ?? defaultValue; }
        public static void SetInt(string key, int value) { values[key] = "i:" + value; Save(); }
        public static void SetFloat(string key, float value) { values[key] = "f:" + value.ToString("R", CultureInfo.InvariantCulture); Save(); }
        public static void SetString(string key, string value) { values[key] = "s:" + value; Save(); }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteKey(string key) { values.Remove(key); Save(); }
        public static void DeleteAll() { values.Clear(); Save(); }
    }

    public enum SystemLanguage { Chinese, ChineseSimplified, ChineseTraditional, English, French, German, Italian, Japanese, Korean, Russian }
    public enum RuntimePlatform { LinuxPlayer, WindowsPlayer, OSXEditor, Android }

    public class AsyncOperation : YieldInstruction { }

    public static class Application
    {
        static SystemLanguage? language;
        internal static bool quit;
        /// <summary>Every address OpenURL was asked to open, in order.</summary>
        public static readonly List<string> OpenedUrls = new List<string>();

        /// <summary>From the current culture unless the host sets it.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                if (language.HasValue) return language.Value;
                string c = CultureInfo.CurrentUICulture.Name;
                if (c.StartsWith("zh")) return c.Contains("TW") || c.Contains("HK") || c.Contains("Hant") ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
                if (c.StartsWith("ja")) return SystemLanguage.Japanese;
                return SystemLanguage.English;
            }
            set { language = value; }
        }
        /// <summary>
        /// The platform is always LinuxPlayer in this stub, whereas Unity reports the platform
        /// actually running.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        /// <summary>
        /// The address is only recorded and logged; Unity would open it in the browser.
        /// </summary>
        public static void OpenURL(string url) { OpenedUrls.Add(url); Debug.Log("OpenURL " + url); }
        /// <summary>
        /// Quitting only sets a flag and logs it, while Unity's player shuts down.
        /// </summary>
        public static void Quit() { quit = true; Debug.Log("Application.Quit"); }
        /// <summary>
        /// The returned AsyncOperation carries no progress or isDone, unlike Unity's.
        /// </summary>
        public static AsyncOperation LoadLevelAsync(string name) { Host.LoadScene(name); return new AsyncOperation(); }
        internal static void Reset() { quit = false; OpenedUrls.Clear(); }
    }

    public static class SystemInfo
    {
        public static string deviceName { get { return Environment.MachineName; } }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }
    public class Texture : Object
    {
        /// <summary>
        /// Every texture reports 8 by 8 in this stub, whereas Unity gives the image's real size.
        /// </summary>
        public int width { get; internal set; } = 8;
        public int height { get; internal set; } = 8;
    }
    public class Texture2D : Texture { }
    public class Sprite : Object
    {
        /// <summary>
        /// The rect and pivot are ignored here; Unity cuts the sprite from that rect around that
        /// pivot.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { name = texture.name }; }
    }
    public class AudioClip : Object { }
    public class Material : Object { }

    /// <summary>Files under the Resources roots: prefab text, tables as TextAsset, art as blank placeholders.</summary>
    public static class Resources
    {
        /// <summary>The copied src/Resources first, then the folders the host adds.</summary>
        public static readonly List<string> Roots = new List<string> { Path.Combine(AppContext.BaseDirectory, "Resources") };
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static readonly string[] textKinds = { ".xml", ".txt", ".json", ".bytes", ".csv" };

        internal static void Reset() { prefabs.Clear(); }

        static string FindFile(string path, params string[] kinds)
        {
            foreach (string root in Roots)
                foreach (string kind in kinds)
                {
                    string f = Path.Combine(root, path + kind);
                    if (File.Exists(f)) return f;
                }
            return null;
        }

        public static Object Load(string path)
        {
            string f = FindFile(path, ".prefab");
            if (f != null)
            {
                if (!prefabs.TryGetValue(f, out GameObject prefab))
                    prefabs[f] = prefab = SceneText.Build(File.ReadAllLines(f), true).Single();
                return prefab;
            }
            f = FindFile(path, textKinds);
            if (f != null) return new TextAsset { name = Path.GetFileNameWithoutExtension(f), text = File.ReadAllText(f) };
            return null;
        }

        public static Object Load(string path, Type type)
        {
            // Sprites, clips and textures come back for any path, even one with no file, whereas
            // Unity returns null when no such asset exists.
            if (type == typeof(Sprite)) return new Sprite { name = path };
            if (type == typeof(AudioClip)) return new AudioClip { name = path };
            if (type == typeof(Texture2D) || type == typeof(Texture)) return new Texture2D { name = path };
            Object o = Load(path);
            return type.IsInstanceOfType(o) ? o : null;
        }
    }

    /// <summary>A real HTTP GET in the background.</summary>
    public class WWW
    {
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task task;
        byte[] data;
        public string url { get; }
        public string error { get; private set; }

        public WWW(string url)
        {
            this.url = url;
            task = Task.Run(async () =>
            {
                try
                {
                    HttpResponseMessage r = await http.GetAsync(url);
                    data = await r.Content.ReadAsByteArrayAsync();
                    if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
                }
                catch (Exception e) { error = e.Message; }
            });
        }

        public bool isDone { get { return task.IsCompleted; } }
        public byte[] bytes { get { task.Wait(); return data ?? new byte[0]; } }
        public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
        /// <summary>
        /// The texture is blank and named by the address whatever was downloaded, whereas Unity
        /// decodes the received image.
        /// </summary>
        public Texture2D texture { get { return new Texture2D { name = url }; } }
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    /// <summary>Stand-in for the Android bridge, which a desktop player never reaches: it does nothing.</summary>
    public class AndroidJavaObject
    {
        public AndroidJavaObject(string className, params object[] args) { }
        public T GetStatic<T>(string field) { return default(T); }
        public void CallStatic(string method, params object[] args) { }
    }
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

// Namespaces the scripts name in a using line and take nothing from: a namespace exists only
// where a type stands in it.
namespace UnityEngine.SceneManagement { public static class NamespaceMarker { } }
namespace UnityEngine.SocialPlatforms { public static class NamespaceMarker { } }
namespace windows { public static class NamespaceMarker { } }
