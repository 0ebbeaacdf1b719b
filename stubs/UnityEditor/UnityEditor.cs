// Stand-in for the Unity editor API that the game's editor-only code calls: script assets with
// their execution order (kept per script class), and the active build target (Android here).
using System;
using System.Collections.Generic;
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
}
