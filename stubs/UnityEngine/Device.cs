// Stand-in for the game engine's static services (UnityEngine): time, saved preferences, input,
// the application and screen, the device, logging and the attributes the scripts carry. The host
// and the tests feed input and read what the scripts asked for.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float time, deltaTime, timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        public static int frameCount;
        internal static void Reset()
        {
            time = 0f; deltaTime = 0f; timeScale = 1f; frameCount = 0;
        }
    }

    /// <summary>Saved preferences, kept in memory for the run of the process.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            object v;
            return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
        }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue)
        {
            object v;
            return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
        }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
        /// <summary>
        /// Nothing is written to disk, so values last only while the process runs, unlike Unity's
        /// Save.
        /// </summary>
        public static void Save() { }
    }

    public enum KeyCode { None = 0, Escape = 27, Space = 32, LeftArrow = 276, RightArrow = 275 }

    /// <summary>Keys and the mouse (a touch), fed by the host before a frame.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> released = new HashSet<KeyCode>(), releasing = new HashSet<KeyCode>();
        static bool held, wasHeld, down, up;
        static Vector3 position;

        /// <summary>The key is let go in the next frame.</summary>
        public static void ReleaseKey(KeyCode key) { released.Add(key); }
        /// <summary>The finger from the next frame on: touching or not, and where.</summary>
        public static void SetMouse(bool pressed, Vector3 at) { held = pressed; position = at; }

        public static bool GetKeyUp(KeyCode key) { return releasing.Contains(key); }
        public static bool GetMouseButton(int button) { return button == 0 && wasHeld; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
        public static Vector3 mousePosition { get { return position; } }

        internal static void BeginFrame()
        {
            down = held && !wasHeld;
            up = !held && wasHeld;
            wasHeld = held;
            releasing.UnionWith(released);
            released.Clear();
        }
        internal static void EndFrame() { releasing.Clear(); down = up = false; }
        internal static void Reset() { released.Clear(); releasing.Clear(); held = wasHeld = down = up = false; }
    }

    public static class Application
    {
        /// <summary>The game's bundle id; a plain placeholder here.</summary>
        public static string bundleIdentifier = "com.example.trafficracing";
        public static bool quitRequested;
        public static string lastURL;
        /// <summary>
        /// This only sets the flag and the game goes on running; Engine.Run stops stepping frames
        /// once it sees the flag, where Unity would end the player.
        /// </summary>
        public static void Quit() { quitRequested = true; }
        public static void OpenURL(string url) { lastURL = url; }
        internal static void Reset() { quitRequested = false; lastURL = null; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }
    public static class Screen
    {
        public static int sleepTimeout = SleepTimeout.SystemSetting;
        /// <summary>
        /// The screen has a fixed size here, where Unity reports the device's own screen size.
        /// </summary>
        public static int width = 1280, height = 720;
    }

    public static class Handheld
    {
        public static int vibrations;
        /// <summary>
        /// This only counts the call, where Unity makes the device vibrate.
        /// </summary>
        public static void Vibrate() { vibrations++; }
    }

    public static class Debug
    {
        /// <summary>
        /// The message is dropped, where Unity writes it to the console; LogError still writes to
        /// standard error.
        /// </summary>
        public static void Log(object message) { }
        public static void LogError(object message) { Console.Error.WriteLine(message); }
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class SpaceAttribute : Attribute
    {
        public SpaceAttribute() { }
        public SpaceAttribute(float height) { }
    }
    [AttributeUsage(AttributeTargets.All)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
