// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour,
// ScriptableObject, Transform and RectTransform. Messages and frames are run by Host.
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

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static implicit operator bool(Object o) => !IsNull(o);
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        /// <summary>
        /// Gives the bare name; Unity's Object.ToString also appends the type name in parentheses.
        /// </summary>
        public override string ToString() => name;

        internal Object Clone() => (Object)MemberwiseClone();

        public static T Instantiate<T>(T original) where T : Object => Host.Copy(original);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => Host.Copy(original, position, rotation);

        public static void Destroy(Object obj) => Host.Destroy(obj);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;

        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            Host.Created(this);
        }

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component
        {
            if (typeof(T) == typeof(RectTransform))
            {
                var old = transform;
                var rect = new RectTransform { gameObject = this };
                rect.CopyFrom(old);
                components[0] = rect;
                return (T)(Component)rect;
            }
            // Creates the component directly and ignores RequireComponent and
            // DisallowMultipleComponent, which Unity applies when adding components.
            var c = (T)Attach((Component)Activator.CreateInstance(typeof(T), true));
            Host.Added(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public void SetActive(bool value) => Host.SetActive(this, value);

        public bool CompareTag(string t) => tag == t;
    }

    public class Component : Object
    {
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public bool CompareTag(string t) => gameObject.CompareTag(t);
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        internal bool isEnabled = true;

        public bool enabled { get => isEnabled; set => Host.SetEnabled(this, value); }
    }

    public class MonoBehaviour : Behaviour
    {
        internal List<Coroutine> routines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);

        public Coroutine StartCoroutine(string methodName) =>
            StartCoroutine((IEnumerator)Host.Find(GetType(), methodName).Invoke(this, null));

        public void StopAllCoroutines() => routines.Clear();
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            var asset = (T)Activator.CreateInstance(typeof(T), true);
            // Names the asset after its type; in Unity a new ScriptableObject starts with an empty
            // name.
            asset.name = typeof(T).Name;
            return asset;
        }
    }

    public class Transform : Component
    {
        Vector3 local;
        Quaternion localRot = Quaternion.identity;
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get => local; set => local = value; }
        public Quaternion localRotation { get => localRot; set => localRot = value.normalized; }
        public Vector3 localScale { get; set; } = Vector3.one;
        internal Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

        public Vector3 position
        {
            get => parent == null ? local : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, local);
            set
            {
                if (parent == null) { local = value; return; }
                var v = Quaternion.Inverse(parent.rotation) * (value - parent.position);
                var s = parent.lossyScale;
                local = new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
            }
        }

        public Quaternion rotation
        {
            get => parent == null ? localRot : parent.rotation * localRot;
            set => localRot = parent == null ? value.normalized : (Quaternion.Inverse(parent.rotation) * value).normalized;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;

        public Transform parent { get => parentTransform; set => SetParent(value); }

        public void SetParent(Transform newParent)
        {
            var pos = position;
            var rot = rotation;
            if (parentTransform != null) parentTransform.children.Remove(this);
            else Host.roots.Remove(gameObject);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
            else Host.roots.Add(gameObject);
            position = pos;
            rotation = rot;
        }

        public Transform GetChild(int index) => children[index];
        public int childCount => children.Count;

        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Rotate(Vector3 eulers) => localRotation = localRot * Quaternion.Euler(eulers);
        public void LookAt(Transform target) => LookAt(target.position);

        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            var dir = worldPosition - position;
            if (dir.sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(dir, worldUp);
        }

        public void LookAt(Vector3 worldPosition) => LookAt(worldPosition, Vector3.up);

        internal void CopyFrom(Transform other)
        {
            local = other.local;
            localRot = other.localRot;
            localScale = other.localScale;
            parentTransform = other.parentTransform;
            children = other.children;
            foreach (var child in children) child.parentTransform = this;
            if (parentTransform != null) parentTransform.children[parentTransform.children.IndexOf(other)] = this;
        }
    }

    public class RectTransform : Transform
    {
    }
}
