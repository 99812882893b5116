// Stand-in for the Unity engine (Unity cannot run here): the player loop that the host drives.
// It keeps every live object, runs Awake/OnEnable/Start/FixedUpdate/Update as Unity does and
// loads scenes at the end of a frame through the scene builder that the host hands in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static string pendingScene;

        /// <summary>Builds the named scene's objects; set by the host.</summary>
        public static Action<string> sceneBuilder;

        public static IEnumerable<GameObject> RootObjects => objects.Where(o => o.transform.parent == null).ToList();

        public static IEnumerable<GameObject> AllObjects => objects.ToList();

        public static IEnumerable<Component> AllComponents => AllObjects.SelectMany(o => o.Components.ToList());

        /// <summary>One frame: Start where due, FixedUpdate, Update, then a pending scene load.</summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            foreach (MonoBehaviour behaviour in Running())
            {
                if (behaviour.started) continue;
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in Running()) Call(behaviour, "FixedUpdate");
            foreach (MonoBehaviour behaviour in Running()) Call(behaviour, "Update");
            Input.EndFrame();
            LoadPendingScene();
        }

        /// <summary>Destroys every root object not kept across scenes and builds the pending scene.</summary>
        public static bool LoadPendingScene()
        {
            if (pendingScene == null) return false;
            string scene = pendingScene;
            pendingScene = null;
            foreach (GameObject root in RootObjects)
                if (!root.keptAcrossScenes) Destroy(root.transform);
            sceneBuilder(scene);
            return true;
        }

        static void Destroy(Transform transform)
        {
            foreach (Transform child in transform) Destroy(child);
            foreach (Component component in transform.gameObject.Components) component.destroyed = true;
            transform.gameObject.destroyed = true;
            objects.Remove(transform.gameObject);
        }

        static List<MonoBehaviour> Running() =>
            AllComponents.OfType<MonoBehaviour>().Where(b => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy).ToList();

        internal static void ActivateTree(Transform transform)
        {
            foreach (Component component in transform.gameObject.Components.ToList()) Activate(component);
            foreach (Transform child in transform)
                if (child.gameObject.activeSelf) ActivateTree(child);
        }

        internal static void Activate(Component component)
        {
            if (!(component is MonoBehaviour behaviour)) return;
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
            if (behaviour.enabled) Call(behaviour, "OnEnable");
        }

        internal static void Call(MonoBehaviour behaviour, string name)
        {
            Type type = behaviour.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; method == null && t != null; t = t.BaseType)
                    method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[(type, name)] = method;
            }
            method?.Invoke(behaviour, null);
        }

        /// <summary>Destroys every object, kept ones too, for a fresh start in tests.</summary>
        public static void Reset()
        {
            foreach (GameObject root in RootObjects) Destroy(root.transform);
            pendingScene = null;
        }
    }
}
