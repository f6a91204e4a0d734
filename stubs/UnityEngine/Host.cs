// Stand-in for Unity's player loop: scene loading, frames, the lifecycle messages, coroutines,
// Invoke and hover. The example registers its scene builders here and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal class Routine { public MonoBehaviour owner; public string name; public IEnumerator steps; public float at; public bool done; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static (string name, Action build)[] scenes;
        static bool loading;
        static GameObject hovered;
        internal static int activeScene, nextScene = -1;

        /// <summary>Exceptions printed since the start, as Unity's console would show them.</summary>
        public static int errors;
        public static bool quit;

        internal static string SceneName(int index) => scenes[index].name;
        public static IEnumerable<GameObject> Live() => objects.Where(g => g.activeInHierarchy);

        /// <summary>Drops every object, then loads scene 0 of the given build list.</summary>
        public static void Start(params (string name, Action build)[] buildList)
        {
            objects.ToList().ForEach(Destroy);
            routines.Clear();
            scenes = buildList;
            Time.time = 0;
            errors = 0;
            quit = false;
            hovered = null;
            nextScene = -1;
            Load(0);
        }

        static void Load(int index)
        {
            objects.Where(g => g.transform.parent == null && !g.persistent).ToList().ForEach(Destroy);
            activeScene = index;
            loading = true;
            scenes[index].build();
            loading = false;
            objects.Where(g => g.transform.parent == null).ToList().ForEach(Wake);
        }

        public static void Frame()
        {
            Input.NextFrame();
            List<MonoBehaviour> live = Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in live.Where(b => !b.started))
            {
                if (Runs(b)) { b.started = true; Send(b, "Start"); }
            }
            foreach (MonoBehaviour b in live.Where(b => b.started))
            {
                if (Runs(b)) { Send(b, "Update"); }
            }
            // OnMouseOver goes only to the object set by Hover, with no raycast; Unity picks the
            // object under the pointer by its collider.
            if (hovered && hovered.activeInHierarchy) { Each(hovered, "OnMouseOver"); }
            foreach (Routine r in routines.ToList().Where(r => !r.done && Time.time + 0.0001f >= r.at))
            {
                if (r.steps != null) { Step(r); }
                else { r.done = true; Send(r.owner, r.name); }
            }
            routines.RemoveAll(r => r.done);
            Time.time += Time.deltaTime;
            if (nextScene >= 0)
            {
                // The new scene's first frame follows at once, so its objects have started.
                int index = nextScene;
                nextScene = -1;
                Load(index);
                Frame();
            }
        }

        public static void Hover(GameObject go)
        {
            if (hovered) { Each(hovered, "OnMouseExit"); }
            hovered = go;
            if (go) { Each(go, "OnMouseEnter"); }
        }

        public static void PressMouse(int button) => Input.pending.Add("mouse" + button);
        public static void PressKey(string key) => Input.pending.Add(key);

        /// <summary>Runs an engine callback; an exception is printed and counted, and the frame goes on.</summary>
        public static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                // Reflection wraps exceptions thrown by invoked messages; unwrapping them shows
                // the game's own exception type and message, as Unity's console does.
                while (e is TargetInvocationException && e.InnerException != null) { e = e.InnerException; }
                errors++;
                Console.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace?.Split('\n')[0]);
            }
        }

        static bool Runs(MonoBehaviour b) => b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;

        static void Each(GameObject go, string message) => go.components.OfType<MonoBehaviour>().ToList().ForEach(b => Send(b, message));

        static void Send(Component c, string message)
        {
            MethodInfo m = Method(c.GetType(), message);
            if (m != null) { Guard(() => m.Invoke(c, null)); }
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo m))
            {
                for (Type t = type; m == null && t != null; t = t.BaseType)
                {
                    m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                methods[(type, name)] = m;
            }
            return m;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps, string name)
        {
            Routine r = new Routine { owner = owner, steps = steps, name = name };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r)
        {
            bool more = false;
            Guard(() => more = r.steps.MoveNext());
            if (!more) { r.done = true; }
            else { r.at = Time.time + (r.steps.Current is WaitForSeconds w ? w.seconds : 0.001f); }
        }

        internal static void Stop(Predicate<Routine> which) => routines.ForEach(r => r.done |= which(r));

        /// <summary>An object was activated, deactivated, moved or given a component.</summary>
        internal static void Moved(GameObject go)
        {
            if (loading) { return; }
            Wake(go);
            Stop(r => r.steps != null && !r.owner.gameObject.activeInHierarchy);
        }

        static void Wake(GameObject go)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (!b.awoken && go.activeInHierarchy) { b.awoken = true; Send(b, "Awake"); }
            }
            if (go.activeInHierarchy) { go.transform.children.ToList().ForEach(c => Wake(c.gameObject)); }
        }

        internal static void Destroy(GameObject go)
        {
            if (!go) { return; }
            go.transform.parent?.children.Remove(go.transform);
            go.transform.children.ToList().ForEach(c => Destroy(c.gameObject));
            go.destroyed = true;
            go.components.ForEach(c => c.destroyed = true);
            objects.Remove(go);
            Stop(r => r.owner.destroyed);
        }

        /// <summary>Instantiate: copies the hierarchy and every component field, pointing references into the original at their copies.</summary>
        internal static GameObject Clone(GameObject original, Transform parent)
        {
            // Unlike Unity's Instantiate, which copies the serialized state of every component,
            // this copies field values only for Behaviour components, unserialized private fields
            // included. A transform keeps only its position and size, and any other component is a
            // fresh instance.
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            bool wasLoading = loading;
            loading = true;
            GameObject copy = Copy(original, copies);
            copy.name = original.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in copies.Where(p => p.Key is Behaviour))
            {
                for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    if (t == typeof(MonoBehaviour)) { continue; }
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        f.SetValue(pair.Value, Repoint(f.GetValue(pair.Key), copies));
                    }
                }
            }
            loading = wasLoading;
            copy.transform.SetParent(parent);
            return copy;
        }

        static GameObject Copy(GameObject original, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag, activeSelfValue = original.activeSelf };
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            copy.transform.position = original.transform.position;
            ((RectTransform)copy.transform).sizeDelta = ((RectTransform)original.transform).sizeDelta;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                copies[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType(), true));
            }
            foreach (Transform child in original.transform.children)
            {
                Copy(child.gameObject, copies).transform.SetParent(copy.transform);
            }
            return copy;
        }

        static object Repoint(object value, Dictionary<Object, Object> copies)
        {
            if (value is Object o && copies.TryGetValue(o, out Object copy)) { return copy; }
            if (value is Object[] list)
            {
                Array copied = Array.CreateInstance(list.GetType().GetElementType(), list.Length);
                for (int i = 0; i < list.Length; i++) { copied.SetValue(Repoint(list[i], copies), i); }
                return copied;
            }
            return value;
        }
    }
}
