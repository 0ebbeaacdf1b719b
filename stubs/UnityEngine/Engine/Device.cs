// Stand-in for the engine's device and platform types (Input, Screen, SystemInfo, Cursor, Android Java bridge, Logger): values the host sets, plain defaults otherwise.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { None = 0, Escape = 27, Space = 32, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276 }

    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
        public Vector2 position { get; set; }
    }

    public static class Input
    {
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        private static readonly Dictionary<KeyCode, int> keyDownFrames = new Dictionary<KeyCode, int>();
        private static readonly Dictionary<KeyCode, int> keyUpFrames = new Dictionary<KeyCode, int>();

        public static Touch[] touches { get; set; } = new Touch[0];
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static Vector3 mousePosition { get; set; }
        public static Vector3 acceleration { get; set; }

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;

        /// <summary>
        /// True while Time.frameCount is the press frame or the one after it, so a press is seen on
        /// two frame counts; Unity reports GetKeyDown on one frame only, and GetKeyUp below works
        /// the same way.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => keyDownFrames.TryGetValue(key, out int frame) && Time.frameCount - frame >= 0 && Time.frameCount - frame <= 1;
        public static bool GetKeyUp(KeyCode key) => keyUpFrames.TryGetValue(key, out int frame) && Time.frameCount - frame >= 0 && Time.frameCount - frame <= 1;

        public static void ResetInputAxes()
        {
            axes.Clear();
            keyDownFrames.Clear();
            keyUpFrames.Clear();
            acceleration = Vector3.zero;
            touches = new Touch[0];
        }

        // The host's side: an axis value held until changed; a key pressed between frames is down during the next frame.
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
        public static void PressKey(KeyCode key) => keyDownFrames[key] = Time.frameCount;
        public static void ReleaseKey(KeyCode key) => keyUpFrames[key] = Time.frameCount;
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
        /// <summary>
        /// Here this is always the window size; in Unity, currentResolution is the display's own
        /// resolution, which can differ from Screen.width and height.
        /// </summary>
        public static Resolution currentResolution => new Resolution { width = width, height = height };
    }

    public static class SystemInfo
    {
        public static int graphicsMemorySize { get; set; } = 2048;
        public static int systemMemorySize { get; set; } = 4096;
        public static int processorFrequency { get; set; } = 2000;
        public static string graphicsDeviceName { get; set; } = "Null Device";
    }

    public enum CursorLockMode { None = 0, Locked = 1, Confined = 2 }

    public static class Cursor
    {
        public static CursorLockMode lockState { get; set; }
        public static bool visible { get; set; } = true;
    }

    public class AndroidJavaObject
    {
        // Static fields of Java classes as the host set them (SetStatic), by class and field name.
        internal static readonly Dictionary<string, object> statics = new Dictionary<string, object>();
        private readonly string className;

        public AndroidJavaObject(string className, params object[] args) => this.className = className;
        /// <summary>
        /// Call and Get return default because no Java object exists; Unity calls into the Java VM
        /// on Android.
        /// </summary>
        public T Call<T>(string methodName, params object[] args) => default;
        public T Get<T>(string fieldName) => default;
        public T GetStatic<T>(string fieldName) => statics.TryGetValue(className + "." + fieldName, out object value) ? (T)value : default;
        public void SetStatic<T>(string fieldName, T val) => statics[className + "." + fieldName] = val;
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    public class Logger { }
}
