// Stand-in for Unity: objects, game objects, components and the transform hierarchy, as far as the
// game's scripts use them. Not the engine; the lifecycle itself runs in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => (bool)a || (bool)b ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        public static GameObject Instantiate(GameObject original, Transform parent) => Host.Clone(original, parent);

        public static void Destroy(Object o)
        {
            // Only a GameObject goes to Host.Destroy; any other object is flagged at once and
            // stays in its object's component list, whereas Unity destroys and removes it at the
            // end of the frame.
            if (o is GameObject go) { Host.Destroy(go); }
            else if (o) { o.destroyed = true; }
        }

        public static void DontDestroyOnLoad(Object o) => ((o as Component)?.gameObject ?? (GameObject)o).persistent = true;

        public static T FindAnyObjectByType<T>() where T : Object =>
            Host.Live().Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool persistent, activeSelfValue = true;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform here, whereas Unity gives a plain Transform to
            // objects that are not UI.
            transform = new RectTransform();
            Attach(transform);
            Host.objects.Add(this);
        }

        public bool activeSelf => activeSelfValue;
        public bool activeInHierarchy => activeSelfValue && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelfValue = value;
            Host.Moved(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T c = Attach(new T());
            Host.Moved(this);
            return c;
        }

        internal T Attach<T>(T c) where T : Component
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public static GameObject Find(string name) => Host.Live().FirstOrDefault(g => g.name == name);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.Live().Where(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() => InChildren<T>(gameObject);

        static T InChildren<T>(GameObject go)
        {
            T found = go.GetComponent<T>();
            foreach (Transform child in go.transform.children)
            {
                if (found == null && child.gameObject.activeInHierarchy) { found = InChildren<T>(child.gameObject); }
            }
            return found;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine, null);
        public void StartCoroutine(string methodName) => Host.StartCoroutine(this, (IEnumerator)Host.Method(GetType(), methodName).Invoke(this, null), methodName);
        public void StopCoroutine(string methodName) => Host.Stop(r => r.owner == this && r.steps != null && r.name == methodName);
        public void StopAllCoroutines() => Host.Stop(r => r.owner == this && r.steps != null);
        public void Invoke(string methodName, float time) => Host.routines.Add(new Host.Routine { owner = this, name = methodName, at = Time.time + time });
        public void CancelInvoke() => Host.Stop(r => r.owner == this && r.steps == null);
        public void CancelInvoke(string methodName) => Host.Stop(r => r.owner == this && r.steps == null && r.name == methodName);
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 position { get; set; }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform p) => SetParent(p, true);

        /// <summary>
        /// worldPositionStays is ignored and position is stored as given, not derived from the
        /// parent, unlike Unity, where moving a parent moves its children.
        /// </summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
            Host.Moved(gameObject);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class RuntimeAnimatorController : Object { }
}
