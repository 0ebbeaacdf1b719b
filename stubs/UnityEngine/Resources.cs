// Stand-in for UnityEngine.Resources: TextAssets read from the shipped Resources folder, prefabs
// that the host registered, ScriptableObject assets read from their shipped JSON file (loaded once,
// then the same object, as Unity keeps a loaded asset), and blank placeholders for art, named after
// their path.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        internal static readonly Dictionary<string, ScriptableObject> assets = new Dictionary<string, ScriptableObject>();

        public static string Folder => Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path) => Load(path, typeof(Object));

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (systemTypeInstance.IsAssignableFrom(typeof(GameObject)) && prefabs.TryGetValue(path, out GameObject prefab)) return prefab;
            if (systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
            {
                string dir = Path.GetDirectoryName(Path.Combine(Folder, path));
                string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
                if (file != null) return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
            }
            if (typeof(ScriptableObject).IsAssignableFrom(systemTypeInstance) && !systemTypeInstance.IsAbstract)
            {
                if (assets.TryGetValue(path, out ScriptableObject asset)) return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
                string dir = Path.GetDirectoryName(Path.Combine(Folder, path));
                string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".json").FirstOrDefault() : null;
                if (file == null) return null;
                asset = ScriptableObject.CreateInstance(systemTypeInstance);
                JsonUtility.FromJsonOverwrite(File.ReadAllText(file), asset);
                asset.name = Path.GetFileName(path);
                return assets[path] = asset;
            }
            if (systemTypeInstance == typeof(Object) || systemTypeInstance == typeof(GameObject) || systemTypeInstance == typeof(TextAsset) || systemTypeInstance.IsAbstract) return null;
            // Any other concrete type yields a new blank object for any path, even one with no
            // asset, and a new one on each call; Unity returns null when nothing is at the path
            // and the same loaded asset on later calls.
            Object art = (Object)Activator.CreateInstance(systemTypeInstance, true);
            art.name = Path.GetFileName(path);
            return art;
        }

        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
    }
}
