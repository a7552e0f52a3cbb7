// Stand-in of the Unity engine for these scripts: input, time, application settings and saving.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public enum KeyCode { None, Escape }
    public enum CursorLockMode { None, Locked, Confined }

    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly HashSet<string> buttonsDown = new HashSet<string>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        /// <summary>
        /// Returns the value the host set, with no smoothing, so GetAxisRaw gives the same value,
        /// where Unity smooths keyboard axes.
        /// </summary>
        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float value) ? value : 0f; }
        public static float GetAxisRaw(string axisName) { return GetAxis(axisName); }
        public static bool GetButtonDown(string buttonName) { return buttonsDown.Contains(buttonName); }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

        // HOST: an axis stays at its value until changed; a press lasts until the frame ends.
        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
        public static void PressButton(string buttonName) { buttonsDown.Add(buttonName); }
        public static void PressKey(KeyCode key) { keysDown.Add(key); }
        internal static void Clear() { axes.Clear(); buttonsDown.Clear(); keysDown.Clear(); }
    }

    public static class Time
    {
        /// <summary>
        /// Every frame lasts a fixed sixtieth of a second here, where Unity measures the real frame
        /// time.
        /// </summary>
        public static float deltaTime { get { return 1f / 60f; } }
        public static float smoothDeltaTime { get { return 1f / 60f; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
    }

    public class TextAreaAttribute : Attribute
    {
        public TextAreaAttribute() { }
        public TextAreaAttribute(int minLines, int maxLines) { }
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        // HOST: the host may point it elsewhere; tests use a temporary folder.
        static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "platformer");
        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(dataPath); return dataPath; }
            set { dataPath = value; }
        }
        // HOST: set once the game asked to quit.
        public static bool quitRequested;

        public static void Quit() { quitRequested = true; }
    }

    public static class QualitySettings
    {
        public static int vSyncCount = 1;
    }

    public struct Resolution
    {
        public int width;
        public int height;
    }

    public static class Screen
    {
        public static bool fullScreen = true;
        /// <summary>
        /// Always 1920 by 1080 here, where Unity reports the monitor's mode.
        /// </summary>
        public static Resolution currentResolution { get { return new Resolution { width = 1920, height = 1080 }; } }
    }

    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState;
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> values;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "prefs.json"); } }

        static Dictionary<string, JsonElement> Values
        {
            get
            {
                if (values == null)
                {
                    values = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, JsonElement>();
                }
                return values;
            }
        }

        public static void SetInt(string key, int value) { Values[key] = JsonSerializer.SerializeToElement(value); }
        public static void SetFloat(string key, float value) { Values[key] = JsonSerializer.SerializeToElement(value); }
        public static int GetInt(string key) { return HasKey(key) ? Values[key].GetInt32() : 0; }
        public static float GetFloat(string key) { return HasKey(key) ? Values[key].GetSingle() : 0f; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteAll() { Values.Clear(); }

        public static void Save()
        {
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }

        // HOST: forget what was read, so the next use reads the file under persistentDataPath.
        public static void Unload() { values = null; }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        /// <summary>
        /// System.Text.Json writes public properties as well as fields, where Unity's JsonUtility
        /// writes only serializable fields.
        /// </summary>
        public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), options); }
        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
    }
}
