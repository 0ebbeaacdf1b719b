// Stand-in for the Unity engine's player loop: message dispatch through reflection, the
// component lifecycle, coroutines, Invoke, Destroy and Instantiate. The host drives it a frame
// at a time through Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal static class Engine
    {
        internal class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public float at;
            public float repeat;
        }

        internal static readonly List<GameObject> gameObjects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<(Object obj, float at)> delayedDestroys = new List<(Object, float)>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        private static float fixedAccumulator;

        // A fresh world: what the old one held counts as destroyed, without messages.
        internal static void Clear()
        {
            foreach (GameObject g in gameObjects)
            {
                g.destroyed = true;
                foreach (Component c in g.components) c.destroyed = true;
            }
            foreach (GameObject g in Resources.prefabs.Values) g.destroyed = true;
            gameObjects.Clear();
            behaviours.Clear();
            destroyQueue.Clear();
            delayedDestroys.Clear();
            invokes.Clear();
            coroutines.Clear();
            fixedAccumulator = 0f;
        }

        internal static IEnumerable<GameObject> AllGameObjects() =>
            gameObjects.Where(g => !g.destroyed && g.transform.root.gameObject.sceneData != null).ToList();

        internal static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            if (methods.TryGetValue((type, name, argCount), out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == argCount && !m.IsGenericMethodDefinition);
                if (found != null) break;
            }
            methods[(type, name, argCount)] = found;
            return found;
        }

        [ThreadStatic] internal static bool creatingComponent;

        // A component as the engine makes it (AddComponent, Instantiate), not with 'new'.
        internal static Component NewComponent(Type type)
        {
            creatingComponent = true;
            try
            {
                return (Component)Activator.CreateInstance(type, true);
            }
            finally
            {
                creatingComponent = false;
            }
        }

        internal static void Send(Object target, string message, params object[] args)
        {
            MethodInfo m = FindMethod(target.GetType(), message, args.Length);
            if (m == null || !Application.isPlaying && !target.GetType().IsDefined(typeof(ExecuteInEditMode), true)) return;
            try
            {
                object result = m.Invoke(target, args);
                // Any message whose method returns an IEnumerator is started as a coroutine here,
                // Update included, while Unity does this only for messages such as Start and the
                // collision and trigger ones and rejects an Update written as a coroutine.
                if (result is IEnumerator routine && target is MonoBehaviour mb) StartCoroutine(mb, routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        // Brings a component to the state its object and its own enabled flag call for.
        internal static void Refresh(Component c)
        {
            if (c.destroyed || c.go == null) return;
            bool active = c.go.activeInHierarchy;
            if (active && !c.awoken)
            {
                c.awoken = true;
                if (c is MonoBehaviour mb)
                {
                    behaviours.Add(mb);
                    Send(c, "Awake");
                }
                if (c.destroyed || !c.go.activeInHierarchy) return;
            }
            bool shouldEnable = active && (!(c is Behaviour b) || b.enabled);
            if (shouldEnable && !c.enableSent)
            {
                c.enableSent = true;
                if (c is MonoBehaviour) Send(c, "OnEnable");
            }
            else if (!shouldEnable && c.enableSent)
            {
                c.enableSent = false;
                if (c is MonoBehaviour) Send(c, "OnDisable");
            }
            if (!active && c is MonoBehaviour owner) StopCoroutines(owner, co => true);
        }

        internal static void RefreshTree(GameObject g)
        {
            foreach (Component c in g.components.ToArray()) Refresh(c);
            foreach (Transform child in g.transform.children.ToArray()) RefreshTree(child.gameObject);
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            if (obj is GameObject g)
            {
                foreach (Transform child in g.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in g.components.ToArray()) DestroyComponent(c);
                g.transform.parent?.children.Remove(g.transform);
                gameObjects.Remove(g);
                g.destroyed = true;
            }
            else if (obj is Component c)
            {
                DestroyComponent(c);
                c.go.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        private static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (c.enableSent && c is MonoBehaviour) Send(c, "OnDisable");
            c.enableSent = false;
            if (c.awoken && c is MonoBehaviour mb)
            {
                Send(c, "OnDestroy");
                behaviours.Remove(mb);
                StopCoroutines(mb, co => true);
                invokes.RemoveAll(i => i.owner == (object)mb);
            }
            c.destroyed = true;
        }

        internal static GameObject CloneTree(GameObject source, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            GameObject root = CloneObjects(source, map);
            root.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
            if (parent != null) root.transform.SetParent(parent, false);
            else root.MoveToScene(SceneManager.creationScene);
            if (root.activeInHierarchy) RefreshTree(root);
            return root;
        }

        private static GameObject CloneObjects(GameObject source, Dictionary<Object, Object> map)
        {
            var clone = new GameObject(source.name, true) { tag = source.tag, layer = source.layer };
            clone.SetActiveRaw(source.activeSelf);
            map[source] = clone;
            foreach (Component c in source.components)
            {
                Component copy = NewComponent(c.GetType());
                clone.Attach(copy);
                map[c] = copy;
            }
            gameObjects.Add(clone);
            foreach (Transform child in source.transform.children)
            {
                GameObject childClone = CloneObjects(child.gameObject, map);
                childClone.transform.SetParent(clone.transform, false);
            }
            return clone;
        }

        private static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Transform ft)
            {
                Transform tt = (Transform)to;
                tt.localPosition = ft.localPosition;
                tt.localRotation = ft.localRotation;
                tt.localScale = ft.localScale;
            }
            if (from is Behaviour fb) ((Behaviour)to).enabled = fb.enabled;
            for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Transform) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                // The engine's own types copy their plain state; the other vendors' stand-ins are
                // scripts, copied by their serialized fields as the game's are.
                bool engineType = t.Assembly == typeof(Engine).Assembly && t.Namespace != null && t.Namespace.StartsWith("UnityEngine");
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (engineType ? !IsPlain(f.FieldType) : !IsSerialized(f)) continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), map));
                }
            }
        }

        // Unity's serializer leaves no serialized field null: strings are empty, arrays and lists
        // empty, and [Serializable] classes get an instance, down to a few levels.
        internal static void FillSerialized(object target, int depth)
        {
            // This stops after depths 0 to 6, seven levels in all, while Unity's serializer goes
            // down ten levels before it stops.
            if (depth > 6) return;
            for (Type t = target.GetType(); t != null && t.Assembly != typeof(Engine).Assembly; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!IsSerialized(f)) continue;
                    Type ft = f.FieldType;
                    object value = f.GetValue(target);
                    bool serializableClass = ft.IsClass && !ft.IsAbstract && ft.IsDefined(typeof(SerializableAttribute), false) && ft.Assembly != typeof(object).Assembly
                        && !typeof(Object).IsAssignableFrom(ft) && !typeof(Delegate).IsAssignableFrom(ft);
                    if (value == null)
                    {
                        if (ft == typeof(string)) value = "";
                        else if (ft.IsArray && ft.GetArrayRank() == 1) value = Array.CreateInstance(ft.GetElementType(), 0);
                        else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) value = Activator.CreateInstance(ft);
                        else if (serializableClass && ft.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                            value = Activator.CreateInstance(ft, true);
                        if (value != null) f.SetValue(target, value);
                    }
                    if (value != null && serializableClass) FillSerialized(value, depth + 1);
                }
        }

        private static bool IsPlain(Type t) => t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t);

        private static bool IsSerialized(FieldInfo f) =>
            !f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), true));

        private static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out Object mapped) ? mapped : o;
                case string _: return value;
                case Array a:
                    Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map), i);
                    return copy;
                case IList list when value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    IList newList = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list) newList.Add(CopyValue(item, map));
                    return newList;
            }
            Type type = value.GetType();
            if (type.IsPrimitive || type.IsEnum || !type.IsDefined(typeof(SerializableAttribute), false) || typeof(Delegate).IsAssignableFrom(type)) return value;
            object result = type.IsValueType ? value : Activator.CreateInstance(type, true);
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (type.IsValueType || IsSerialized(f)) f.SetValue(result, CopyValue(f.GetValue(value), map));
            return result;
        }

        // Coroutines

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, routine = routine, methodName = RoutineName(routine) };
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        private static string RoutineName(IEnumerator routine)
        {
            string n = routine.GetType().Name;
            int end = n.IndexOf('>');
            return n.StartsWith("<") && end > 0 ? n.Substring(1, end - 1) : n;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (Coroutine co in coroutines.Where(c => c.owner == (object)owner && which(c)).ToList())
            {
                co.done = true;
                coroutines.Remove(co);
            }
        }

        private static void Advance(Coroutine co)
        {
            bool more;
            try
            {
                more = co.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (co.done) return;
            if (!more)
            {
                co.done = true;
                coroutines.Remove(co);
                return;
            }
            object current = co.routine.Current;
            int frame = Time.frameCount;
            co.phase = Coroutine.Phase.Update;
            switch (current)
            {
                case WaitForSeconds w:
                    float until = Time.time + w.seconds;
                    co.ready = () => Time.time >= until;
                    break;
                case CustomYieldInstruction custom:
                    _ = custom.keepWaiting;
                    co.ready = () => !custom.keepWaiting;
                    break;
                case WaitForEndOfFrame _:
                    co.phase = Coroutine.Phase.EndOfFrame;
                    co.ready = () => true;
                    break;
                case WaitForFixedUpdate _:
                    co.phase = Coroutine.Phase.Fixed;
                    co.ready = () => true;
                    break;
                case AsyncOperation op:
                    co.ready = () => op.isDone;
                    break;
                case Coroutine nested:
                    co.ready = () => nested.done;
                    break;
                case IEnumerator inner:
                    Coroutine child = StartCoroutine(co.owner, inner);
                    co.ready = () => child == null || child.done;
                    break;
                default:
                    co.ready = () => Time.frameCount > frame;
                    break;
            }
        }

        private static void RunCoroutines(Coroutine.Phase phase)
        {
            foreach (Coroutine co in coroutines.ToList())
                if (!co.done && co.phase == phase && co.ready()) Advance(co);
        }

        // The frame

        internal static void Frame(float dt)
        {
            Time.Advance(dt);
            SceneManager.RunPending();
            foreach (var d in delayedDestroys.Where(d => Time.time >= d.at).ToList())
            {
                delayedDestroys.Remove(d);
                Object.Destroy(d.obj);
            }
            foreach (MonoBehaviour mb in behaviours.ToList())
            {
                if (mb.started || mb.destroyed || !mb.isActiveAndEnabled) continue;
                mb.started = true;
                Send(mb, "Start");
            }
            float frameDelta = Time.deltaTime;
            fixedAccumulator += frameDelta;
            while (fixedAccumulator >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0f)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.SetDeltaTime(Time.fixedDeltaTime);
                SendAll("FixedUpdate");
                RunCoroutines(Coroutine.Phase.Fixed);
            }
            Time.SetDeltaTime(frameDelta);
            SendAll("Update");
            foreach (Invocation i in invokes.Where(i => Time.time >= i.at).ToList())
            {
                if (i.repeat > 0f) i.at += i.repeat;
                else invokes.Remove(i);
                // Send skips a method name that does not exist without a word, where Unity logs
                // that the invoked method couldn't be called.
                if (i.owner) Send(i.owner, i.method);
                else invokes.Remove(i);
            }
            RunCoroutines(Coroutine.Phase.Update);
            SendAll("LateUpdate");
            GUILayout.labels.Clear();
            // OnGUI is sent once per frame here, while Unity calls it once for each GUI event, so
            // at least a layout and a repaint pass every frame.
            SendAll("OnGUI");
            RunCoroutines(Coroutine.Phase.EndOfFrame);
            while (destroyQueue.Count > 0)
            {
                Object o = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                DestroyNow(o);
            }
        }

        internal static void SendAll(string message, params object[] args)
        {
            foreach (MonoBehaviour mb in behaviours.ToList())
                if (!mb.destroyed && mb.started && mb.isActiveAndEnabled) Send(mb, message, args);
        }

        internal static void SendToAll(string message, params object[] args)
        {
            foreach (MonoBehaviour mb in behaviours.ToList())
                if (!mb.destroyed && mb.isActiveAndEnabled) Send(mb, message, args);
        }
    }
}
