// Stand-in for UnityEngine.SceneManagement: a build list of scene names that the host gives;
// loads single and additive, async loads and unloads that complete on the next frame. There are
// no scene files: a loaded scene holds what the sceneLoaded handlers create while it loads.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        internal readonly SceneManager.SceneData data;

        internal Scene(SceneManager.SceneData data) => this.data = data;

        public string name => data?.name;
        public int buildIndex => data?.buildIndex ?? -1;
        public bool isLoaded => data != null && data.isLoaded;
        public int handle => data?.handle ?? 0;
        /// <summary>
        /// Always built from the name under Assets/Scenes; in Unity this is the scene asset's real
        /// project path, wherever it lies.
        /// </summary>
        public string path => data == null ? "" : "Assets/Scenes/" + data.name + ".unity";
        public bool IsValid() => data != null;
        public int rootCount => GetRootGameObjects().Length;

        public GameObject[] GetRootGameObjects()
        {
            if (data == null) throw new ArgumentException("The scene is invalid.");
            if (!data.isLoaded) throw new ArgumentException("The scene is not loaded.");
            SceneManager.SceneData d = data;
            return Engine.AllGameObjects().Where(g => g.transform.parent == null && g.sceneData == d).ToArray();
        }

        public static bool operator ==(Scene a, Scene b) => a.data == b.data;
        public static bool operator !=(Scene a, Scene b) => a.data != b.data;
        public override bool Equals(object o) => o is Scene s && s.data == data;
        public override int GetHashCode() => handle;
    }

    public static class SceneManager
    {
        internal class SceneData
        {
            public string name;
            public int buildIndex;
            public bool isLoaded;
            public int handle;
        }

        private static int nextHandle;
        private static readonly List<string> buildList = new List<string>();
        private static readonly List<SceneData> loaded = new List<SceneData>();
        private static readonly List<AsyncOperation> pending = new List<AsyncOperation>();
        private static SceneData active;
        private static SceneData loading;
        internal static SceneData dontDestroyScene;

        internal static SceneData creationScene => loading ?? active;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static event Action<Scene> sceneUnloaded;
        public static event Action<Scene, Scene> activeSceneChanged;

        internal static void Reset(IEnumerable<string> scenes)
        {
            buildList.Clear();
            buildList.AddRange(scenes);
            loaded.Clear();
            pending.Clear();
            sceneLoaded = null;
            sceneUnloaded = null;
            activeSceneChanged = null;
            dontDestroyScene = new SceneData { name = "DontDestroyOnLoad", buildIndex = -1, isLoaded = true, handle = ++nextHandle };
            active = NewScene(buildList.Count > 0 ? buildList[0] : "Untitled");
            active.isLoaded = true;
            loaded.Add(active);
        }

        private static SceneData NewScene(string name) =>
            new SceneData { name = name, buildIndex = buildList.IndexOf(name), handle = ++nextHandle };

        public static int sceneCount => loaded.Count;
        public static int sceneCountInBuildSettings => buildList.Count;

        public static Scene GetActiveScene() => new Scene(active);
        public static Scene[] GetAllScenes() => loaded.Select(s => new Scene(s)).ToArray();
        public static Scene GetSceneAt(int index) => new Scene(loaded[index]);
        public static Scene GetSceneByName(string name) => new Scene(loaded.FirstOrDefault(s => s.name == name));
        public static Scene GetSceneByBuildIndex(int buildIndex) => new Scene(loaded.FirstOrDefault(s => s.buildIndex == buildIndex));

        public static bool SetActiveScene(Scene scene)
        {
            if (scene.data == null || !scene.data.isLoaded) return false;
            Scene previous = GetActiveScene();
            active = scene.data;
            activeSceneChanged?.Invoke(previous, scene);
            return true;
        }

        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
        public static void LoadScene(int sceneBuildIndex) => LoadScene(sceneBuildIndex, LoadSceneMode.Single);
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) => LoadSceneAsync(sceneBuildIndex, mode);
        public static void LoadScene(string sceneName, LoadSceneMode mode) => LoadSceneAsync(sceneName, mode);

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single) =>
            sceneBuildIndex >= 0 && sceneBuildIndex < buildList.Count ? LoadSceneAsync(buildList[sceneBuildIndex], mode) : NotInBuild(sceneBuildIndex.ToString());

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (!buildList.Contains(sceneName)) return NotInBuild(sceneName);
            var op = new AsyncOperation { work = () => Load(sceneName, mode) };
            pending.Add(op);
            return op;
        }

        private static AsyncOperation NotInBuild(string scene)
        {
            Debug.LogError("Scene '" + scene + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
            return null;
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName) => UnloadSceneAsync(GetSceneByName(sceneName));
        public static AsyncOperation UnloadSceneAsync(int sceneBuildIndex) => UnloadSceneAsync(GetSceneByBuildIndex(sceneBuildIndex));

        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            SceneData data = scene.data;
            if (data == null || !data.isLoaded || loaded.Count < 2) return null;
            var op = new AsyncOperation { work = () => Unload(data) };
            pending.Add(op);
            return op;
        }

        public static void MoveGameObjectToScene(GameObject go, Scene scene) => go.MoveToScene(scene.data);

        internal static void RunPending()
        {
            foreach (AsyncOperation op in pending.ToList())
                if (op.Step()) pending.Remove(op);
        }

        private static void Load(string sceneName, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
                foreach (SceneData s in loaded.ToList()) Unload(s);
            SceneData scene = NewScene(sceneName);
            scene.isLoaded = true;
            loaded.Add(scene);
            if (mode == LoadSceneMode.Single)
            {
                active = scene;
                Time.MarkLevelLoad();
                activeSceneChanged?.Invoke(default, new Scene(scene));
            }
            loading = scene;
            try
            {
                sceneLoaded?.Invoke(new Scene(scene), mode);
            }
            finally
            {
                loading = null;
            }
        }

        private static void Unload(SceneData scene)
        {
            if (!scene.isLoaded) return;
            foreach (GameObject root in new Scene(scene).GetRootGameObjects()) Engine.DestroyNow(root);
            scene.isLoaded = false;
            loaded.Remove(scene);
            if (active == scene) active = loaded.FirstOrDefault() ?? active;
            sceneUnloaded?.Invoke(new Scene(scene));
        }
    }
}
