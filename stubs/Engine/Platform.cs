// Part of the Unity engine stand-in: Application, Screen, SystemInfo (values the host may set; EngineLoop.Reset
// restores the defaults), Debug with Application.logMessageReceived, PlayerPrefs in a file under
// persistentDataPath, and JsonUtility over System.Text.Json.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    public enum LogType { Error, Warning, Log, Exception }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;

        static readonly string s_DefaultRoot = Path.Combine(Path.GetTempPath(), "GameClient");
        static string s_PersistentDataPath, s_TemporaryCachePath;

        /// <summary>
        /// Unlike Unity, where version, identifier and isMobilePlatform are read-only, the host may
        /// set them here; Reset puts back fixed values.
        /// </summary>
        public static string version { get; set; }
        public static string identifier { get; set; }
        public static bool isMobilePlatform { get; set; }

        /// <summary>The folder exists once read.</summary>
        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(s_PersistentDataPath); return s_PersistentDataPath; }
            // Unlike Unity, where persistentDataPath is read-only, this setter lets the host point
            // it at another folder.
            set { s_PersistentDataPath = value; }
        }

        public static string temporaryCachePath
        {
            get { Directory.CreateDirectory(s_TemporaryCachePath); return s_TemporaryCachePath; }
            set { s_TemporaryCachePath = value; }
        }

        static Application() { Reset(); }

        internal static void Reset()
        {
            logMessageReceived = null;
            version = "1.0.0";
            identifier = "com.game.client";
            isMobilePlatform = false;
            s_PersistentDataPath = Path.Combine(s_DefaultRoot, "persistent");
            s_TemporaryCachePath = Path.Combine(s_DefaultRoot, "cache");
        }

        internal static void RaiseLog(string message, string stackTrace, LogType type)
        {
            logMessageReceived?.Invoke(message, stackTrace, type);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Unity's Screen.width and height are read-only; here they are plain settable values, 1920
        /// by 1080 after Reset, tied to no window.
        /// </summary>
        public static int width { get; set; }
        public static int height { get; set; }
        static Screen() { Reset(); }
        internal static void Reset() { width = 1920; height = 1080; }
    }

    public static class SystemInfo
    {
        public static string deviceModel { get; set; }
        public static string operatingSystem { get; set; }
        /// <summary>In MB.</summary>
        public static int systemMemorySize { get; set; }
        public static string processorType { get; set; }

        static SystemInfo() { Reset(); }

        internal static void Reset()
        {
            deviceModel = "PC";
            operatingSystem = RuntimeInformation.OSDescription;
            // This is the memory the .NET garbage collector may use, which a container limit can
            // shrink, not the installed RAM that Unity reports.
            systemMemorySize = (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));
            processorType = RuntimeInformation.ProcessArchitecture + " x" + Environment.ProcessorCount;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Write(message, LogType.Log); }
        /// <summary>
        /// The context is ignored here; Unity uses it to link the message to that object in the
        /// editor.
        /// </summary>
        public static void Log(object message, Object context) { Write(message, LogType.Log); }
        public static void LogFormat(string format, params object[] args) { Write(string.Format(format, args), LogType.Log); }
        public static void LogWarning(object message) { Write(message, LogType.Warning); }
        public static void LogWarning(object message, Object context) { Write(message, LogType.Warning); }
        public static void LogError(object message) { Write(message, LogType.Error); }
        public static void LogError(object message, Object context) { Write(message, LogType.Error); }

        public static void LogException(Exception exception, Object context)
        {
            string message = exception.GetType().Name + ": " + exception.Message;
            Console.Error.WriteLine(message);
            Application.RaiseLog(message, exception.StackTrace ?? "", LogType.Exception);
        }

        static void Write(object message, LogType type)
        {
            string text = message == null ? "Null" : message.ToString();
            (type == LogType.Log ? Console.Out : Console.Error).WriteLine(text);
            Application.RaiseLog(text, new StackTrace(2, true).ToString(), type);
        }
    }

    // Written by Save; read again when persistentDataPath changes.
    public static class PlayerPrefs
    {
        static Dictionary<string, string[]> s_Values;
        static string s_LoadedFrom;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, string[]> Values
        {
            get
            {
                string path = FilePath;
                if (s_Values == null || s_LoadedFrom != path)
                {
                    s_LoadedFrom = path;
                    s_Values = File.Exists(path)
                        ? JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(path))
                        : new Dictionary<string, string[]>();
                }
                return s_Values;
            }
        }

        static string Get(string key, string type)
        {
            return Values.TryGetValue(key, out string[] v) && v[0] == type ? v[1] : null;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string v = Get(key, "i");
            return v == null ? defaultValue : int.Parse(v);
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            string v = Get(key, "f");
            return v == null ? defaultValue : float.Parse(v, System.Globalization.CultureInfo.InvariantCulture);
        }

        public static string GetString(string key, string defaultValue = "") { return Get(key, "s") ?? defaultValue; }
        public static void SetInt(string key, int value) { Values[key] = new[] { "i", value.ToString() }; }
        public static void SetFloat(string key, float value) { Values[key] = new[] { "f", value.ToString("R", System.Globalization.CultureInfo.InvariantCulture) }; }
        public static void SetString(string key, string value) { Values[key] = new[] { "s", value }; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); }
        /// <summary>
        /// Only this call writes the file; Unity also saves PlayerPrefs when the application quits.
        /// </summary>
        public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Values)); }

        internal static void Reset() { s_Values = null; }
    }

    // Public and [SerializeField] fields, base class first; enums as numbers.
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions s_Options = new JsonSerializerOptions
        {
            TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { FieldsOnly } },
        };

        static void FieldsOnly(JsonTypeInfo info)
        {
            if (info.Kind != JsonTypeInfoKind.Object) return;
            info.Properties.Clear();
            var types = new List<Type>();
            for (Type t = info.Type; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType) types.Insert(0, t);
            var names = new HashSet<string>();
            foreach (Type t in types)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // A public field marked [NonSerialized] is still included here, unlike Unity,
                    // which skips it.
                    if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || !names.Add(f.Name)) continue;
                    JsonPropertyInfo p = info.CreateJsonPropertyInfo(f.FieldType, f.Name);
                    p.Get = f.GetValue;
                    p.Set = f.SetValue;
                    info.Properties.Add(p);
                }
        }

        public static string ToJson(object obj)
        {
            // A null string, array or class field is written as JSON null here; Unity's
            // JsonUtility has no nulls for these and writes them empty.
            return obj == null ? "" : JsonSerializer.Serialize(obj, obj.GetType(), s_Options);
        }

        public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }

        public static object FromJson(string json, Type type)
        {
            return string.IsNullOrEmpty(json) ? null : JsonSerializer.Deserialize(json, type, s_Options);
        }
    }
}
