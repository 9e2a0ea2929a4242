// Stand-in for the Unity engine: objects, game objects and components. A destroyed object equals
// null, and Instantiate copies an object tree with the references inside it pointing into the copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return o != null; }

        public override bool Equals(object other) { return base.Equals(other); }

        public override int GetHashCode() { return base.GetHashCode(); }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.objects)
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is T found) return found;
            return null;
        }

        /// <summary>
        /// The copy keeps the original's name, where Unity appends (Clone), and every field
        /// declared by each copied component's classes is copied, private ones too, where Unity
        /// copies only serialized fields.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = (object)original as GameObject ?? ((Component)(object)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject root = Copy(source, map);
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component && !(pair.Key is Transform))
                    for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
                        if (t != typeof(MonoBehaviour))
                            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                                f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
            root.SetActive(source.activeSelf);
            return (T)map[original];
        }

        // Builds the copy inactive, so that no script hears of it before its fields are set.
        static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name) { tag = source.tag };
            copy.SetActive(false);
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            foreach (Component c in source.components)
                if (!(c is Transform)) map[c] = copy.AddComponent(c.GetType());
            foreach (Transform child in source.transform.children)
            {
                GameObject part = Copy(child.gameObject, map);
                part.transform.SetParent(copy.transform);
                part.SetActive(child.gameObject.activeSelf);
            }
            return copy;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object copy) ? copy : o;
            if (value is Array array)
            {
                Array items = (Array)array.Clone();
                for (int i = 0; i < items.Length; i++) items.SetValue(Remap(items.GetValue(i), map), i);
                return items;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList items = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) items.Add(Remap(item, map));
                return items;
            }
            return value;
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (obj != null && !Engine.doomed.Contains(obj)) Engine.doomed.Add(obj);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform = new Transform();
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform.gameObject = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; }

        public bool activeInHierarchy
        {
            get { return !destroyed && activeSelf && ((object)transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy) Engine.Activated(this, !was);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour b)
            {
                Engine.behaviours.Add(b);
                if (activeInHierarchy) Engine.Switch(b, true);
            }
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        /// <summary>
        /// Compares the strings only; Unity logs an error for a tag that is not defined.
        /// </summary>
        public bool CompareTag(string tag) { return this.tag == tag; }

        public void SendMessage(string methodName) { Send(methodName); }

        public void SendMessage(string methodName, object value) { Send(methodName, value); }

        void Send(string methodName, params object[] args)
        {
            foreach (MonoBehaviour b in GetComponents<MonoBehaviour>()) Engine.Send(b, methodName, args);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (this is MonoBehaviour && gameObject.activeInHierarchy) Engine.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent { get { return parentTransform; } set { SetParent(value); } }

        /// <summary>
        /// Keeps the local position and rotation, so the world pose follows the new parent; Unity's
        /// one-argument SetParent keeps the world pose instead.
        /// </summary>
        public void SetParent(Transform value)
        {
            bool was = gameObject.activeInHierarchy;
            if ((object)parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = value;
            if ((object)value != null) value.children.Add(this);
            if (was != gameObject.activeInHierarchy) Engine.Activated(gameObject, !was);
        }

        /// <summary>
        /// Ignores scale, which this stub lacks; in Unity a parent's scale also stretches the
        /// child's world offset.
        /// </summary>
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        /// <summary>Moves along the transform's own axes.</summary>
        public void Translate(Vector3 translation) { position += rotation * translation; }

        /// <summary>
        /// Matches only a direct child's name; Unity also takes a slash-separated path to deeper
        /// descendants.
        /// </summary>
        public Transform Find(string name) { return children.Find(c => c.name == name); }

        public Transform GetChild(int index) { return children[index]; }

        public int childCount { get { return children.Count; } }
    }
}
