// Stand-in for UnityEngine.Application and Debug: values the host sets, the log to the console
// and to logMessageReceived.
using System;

namespace UnityEngine
{
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }

    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

    public enum SystemLanguage { English = 10, French = 14, German = 15, Italian = 21, Japanese = 22, Portuguese = 28, Russian = 30, Spanish = 34, Chinese = 6, Korean = 23, Unknown = 42 }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        /// <summary>
        /// A relative folder under the working directory here, where Unity gives an absolute folder
        /// that belongs to the app.
        /// </summary>
        public static string persistentDataPath { get; internal set; } = "save";
        public static string dataPath => AppContext.BaseDirectory;
        public static string streamingAssetsPath => System.IO.Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxEditor;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.NotReachable;
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static bool isEditor => true;
        // False stands for the editor outside Play Mode: only [ExecuteInEditMode] scripts get messages.
        public static bool isPlaying { get; set; } = true;
        public static bool isMobilePlatform => platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer;
        public static string version { get; set; } = "1.0";
        public static string identifier { get; set; } = "com.game.driving";
        public static string unityVersion => "2018.4.0f1";
        public static int targetFrameRate { get; set; } = -1;
        public static bool quitRequested { get; private set; }

        /// <summary>
        /// Only records the request and the program runs on, where a Unity player would exit and
        /// the Unity editor ignores the call.
        /// </summary>
        public static void Quit() => quitRequested = true;

        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

        internal static void Log(string text, string stack, LogType type) => logMessageReceived?.Invoke(text, stack, type);

        // The last world's objects stop listening to the log, as they do when Play Mode ends.
        internal static void ForgetObjectListeners()
        {
            if (logMessageReceived == null) return;
            foreach (Delegate listener in logMessageReceived.GetInvocationList())
                if (listener.Target is Object) logMessageReceived -= (LogCallback)listener;
        }
    }

    public static class Debug
    {
        // True in the editor's Play Mode; the host may set it to play a release build.
        public static bool isDebugBuild { get; set; } = true;

        private static void Write(LogType type, object message)
        {
            string text = message?.ToString() ?? "Null";
            Console.WriteLine(type == LogType.Log ? text : type + ": " + text);
            // The stack trace handed to listeners is always empty here, while Unity usually passes
            // one along.
            Application.Log(text, "", type);
        }

        public static void Log(object message) => Write(LogType.Log, message);
        public static void Log(object message, Object context) => Write(LogType.Log, message);
        public static void LogFormat(string format, params object[] args) => Write(LogType.Log, string.Format(format, args));
        public static void LogWarning(object message) => Write(LogType.Warning, message);
        public static void LogWarning(object message, Object context) => Write(LogType.Warning, message);
        public static void LogWarningFormat(string format, params object[] args) => Write(LogType.Warning, string.Format(format, args));
        public static void LogError(object message) => Write(LogType.Error, message);
        public static void LogError(object message, Object context) => Write(LogType.Error, message);
        public static void LogErrorFormat(string format, params object[] args) => Write(LogType.Error, string.Format(format, args));
        public static void LogException(Exception exception) => Write(LogType.Exception, exception);
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public class TextAsset : Object
    {
        public TextAsset() : this("") { }
        public TextAsset(string text) => this.text = text;
        public string text { get; }
        /// <summary>
        /// Encodes the text as UTF-8, while Unity gives the asset's raw file bytes, which differ
        /// from this for binary data or other encodings.
        /// </summary>
        public byte[] bytes => System.Text.Encoding.UTF8.GetBytes(text);
    }
}
