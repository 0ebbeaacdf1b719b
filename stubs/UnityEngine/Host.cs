// The host's side of the engine stand-in: what Unity's player does around the game's scripts.
// The Player (and the tests) reset the world, run frames and send the application messages.
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        // A fresh world: save folder, build list (scene 0 loaded and active), clock at zero.
        public static void Reset(string persistentDataPath, IEnumerable<string> buildScenes)
        {
            Engine.Clear();
            Application.ForgetObjectListeners();
            Resources.prefabs.Clear();
            Resources.assets.Clear();
            LayerMask.Reset();
            Time.Reset();
            Application.isPlaying = true;
            Application.persistentDataPath = Path.GetFullPath(persistentDataPath);
            Directory.CreateDirectory(Application.persistentDataPath);
            PlayerPrefs.Forget();
            AndroidJavaObject.statics.Clear();
            Application.internetReachability = NetworkReachability.NotReachable;
            GetInstallerPlugin.installerPackageName = IPLocationUtil.country = null;
            Social.Reset();
            SceneManager.Reset(buildScenes);
        }

        public static void Frame(float deltaTime = 1f / 30f) => Engine.Frame(deltaTime);

        public static void Frames(int count, float deltaTime = 1f / 30f)
        {
            for (int i = 0; i < count; i++) Engine.Frame(deltaTime);
        }

        // The asset that Resources.Load<GameObject>(path) answers with: taken out of the scene.
        public static void RegisterPrefab(string path, GameObject prefab)
        {
            prefab.MoveToScene(null);
            Resources.prefabs[path] = prefab;
        }

        // A user layer of the project's settings (8..31) under its name, for LayerMask.NameToLayer.
        public static void SetLayerName(int layer, string name) => LayerMask.layers[name] = layer;

        // As the editor's scene view draws: clears what was drawn, then sends OnDrawGizmos; returns the calls
        // (DrawLine: from a to b; DrawWireSphere: centre a, radius) with the colour each was drawn in.
        public static IReadOnlyList<(string call, Color color, Vector3 a, Vector3 b, float radius)> DrawGizmos()
        {
            Gizmos.drawn.Clear();
            Gizmos.color = Color.white;
            Engine.SendToAll("OnDrawGizmos");
            return Gizmos.drawn;
        }

        // The labels the last frame's OnGUI pass drew.
        public static IReadOnlyList<string> GUILabels => GUILayout.labels;

        public static void SendApplicationFocus(bool focus) => Engine.SendToAll("OnApplicationFocus", focus);
        public static void SendApplicationPause(bool pause) => Engine.SendToAll("OnApplicationPause", pause);

        // As the player quits: OnApplicationQuit, then every object goes (OnDisable, OnDestroy),
        // then the prefs are written.
        public static void Quit()
        {
            Engine.SendToAll("OnApplicationQuit");
            foreach (GameObject g in Engine.AllGameObjects()) if (g.transform.parent == null) Engine.DestroyNow(g);
            PlayerPrefs.Save();
        }
    }
}
