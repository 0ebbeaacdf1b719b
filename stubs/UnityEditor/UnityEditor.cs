// Stand-in for the Unity editor API that the game's editor-only code calls: script assets with
// their execution order (kept per script class), the active build target (Android here, set by the
// host), and the asset database over files (paths relative to the project folder, the working
// directory, or absolute).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace UnityEditor
{
    public enum BuildTarget { iOS = 9, Android = 13, StandaloneLinux64 = 24 }

    public static class EditorUserBuildSettings
    {
        public static BuildTarget activeBuildTarget { get; set; } = BuildTarget.Android;
    }

    public class MonoScript : UnityEngine.Object
    {
        internal Type scriptClass;

        public Type GetClass() => scriptClass;

        public static MonoScript FromMonoBehaviour(MonoBehaviour behaviour) =>
            new MonoScript { scriptClass = behaviour.GetType(), name = behaviour.GetType().Name };
    }

    public static class MonoImporter
    {
        private static readonly Dictionary<Type, int> executionOrder = new Dictionary<Type, int>();

        public static int GetExecutionOrder(MonoScript script) =>
            executionOrder.TryGetValue(script.scriptClass, out int order) ? order : 0;

        public static void SetExecutionOrder(MonoScript script, int order) => executionOrder[script.scriptClass] = order;
    }

    public static class AssetDatabase
    {
        private static readonly ConditionalWeakTable<UnityEngine.Object, string> paths = new ConditionalWeakTable<UnityEngine.Object, string>();

        // The asset at a path (a file or a folder), named after it; null when nothing is there.
        public static T LoadAssetAtPath<T>(string assetPath) where T : UnityEngine.Object
        {
            if (!File.Exists(assetPath) && !Directory.Exists(assetPath)) return null;
            T asset = (T)Activator.CreateInstance(typeof(T), true);
            asset.name = Path.GetFileNameWithoutExtension(assetPath.TrimEnd('/'));
            paths.AddOrUpdate(asset, assetPath);
            return asset;
        }

        // "" for an object that is not an asset.
        public static string GetAssetPath(UnityEngine.Object assetObject) =>
            !ReferenceEquals(assetObject, null) && paths.TryGetValue(assetObject, out string path) ? path : "";

        // False when there is no file at path or no folder for newPath.
        public static bool CopyAsset(string path, string newPath)
        {
            string folder = Path.GetDirectoryName(Path.GetFullPath(newPath));
            if (!File.Exists(path) || !Directory.Exists(folder)) return false;
            File.Copy(path, newPath, true);
            return true;
        }

        // The files are the database here: there is nothing to import again.
        public static void Refresh()
        {
        }
    }
}
