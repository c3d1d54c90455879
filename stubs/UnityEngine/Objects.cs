// Stand-in for Unity's object model (UnityEngine): objects, components, game objects and
// transforms, with only the members the game's scripts call. No rendering takes place.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        public static void Destroy(Object obj) => Engine.Destroy(obj);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => Engine.Instantiate(original, position, rotation);

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
    }

    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken, started;

        public GameObject gameObject => go;

        public Transform transform => go.transform;

        public string tag { get => go.tag; set => go.tag = value; }

        public T GetComponent<T>() where T : Component => go.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// In this stub this is a plain property, so setting it calls no OnEnable or OnDisable,
        /// unlike Unity.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        /// <summary>
        /// Writes to standard error in this stub, where Unity sends the message to its console log.
        /// </summary>
        public static void print(object message) => Console.Error.WriteLine(message);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true;
        internal bool isAsset;

        public string tag = "Untagged";
        public int layer;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { go = this };
            Engine.roots.Add(this);
        }

        public Transform transform { get; }

        public GameObject gameObject => this;

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public static GameObject Find(string name) => Engine.Find(name);

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            if (value) Engine.AwakeTree(this);
        }

        public T GetComponent<T>() where T : Component
        {
            if (typeof(T) == typeof(Transform)) return transform as T;
            foreach (var c in components)
                if (c is T t) return t;
            // This stub adds and returns a component that is missing, unlike Unity, where
            // GetComponent gives null.
            return AddComponent<T>();
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.go = this;
            components.Add(c);
            Engine.ComponentAdded?.Invoke(c);
            Engine.AwakeTree(this);
            return c;
        }

        // Delivers a message to every script on this object, disabled ones included.
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy) return;
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour) Engine.Call(c, methodName, value);
        }
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localEulerAngles;

        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get => parentTransform;
            set
            {
                for (var t = value; t != null; t = t.parentTransform)
                    if (t == this) return;
                Vector3 p = position, e = eulerAngles, s = lossyScale;
                Attach(value);
                position = p;
                eulerAngles = e;
                localScale = Vector3.Divide(s, parentTransform == null ? new Vector3(1, 1, 1) : parentTransform.lossyScale);
            }
        }

        internal void Attach(Transform value)
        {
            if (parentTransform != null) parentTransform.children.Remove(this);
            else Engine.roots.Remove(go);
            parentTransform = value;
            if (value != null) value.children.Add(this);
            else if (!go.destroyed && !go.isAsset) Engine.roots.Add(go);
            Engine.AwakeTree(go);
        }

        internal Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Mul(parentTransform.lossyScale, localScale);

        public Vector3 position
        {
            // Here position ignores the parent's rotation and applies only the parent's offset and
            // scale; Unity also rotates the local position by the parent's rotation.
            get => parentTransform == null ? localPosition : Vector3.Add(parentTransform.position, Vector3.Mul(parentTransform.lossyScale, localPosition));
            set => localPosition = parentTransform == null ? value : Vector3.Divide(Vector3.Sub(value, parentTransform.position), parentTransform.lossyScale);
        }

        public Vector3 eulerAngles
        {
            get
            {
                // This stub adds angles axis by axis, which matches Unity's composed rotation only
                // when parent and child both turn about the same single axis, such as z alone.
                var e = parentTransform == null ? localEulerAngles : Vector3.Add(parentTransform.eulerAngles, localEulerAngles);
                return new Vector3(Mathf.Angle360(e.x), Mathf.Angle360(e.y), Mathf.Angle360(e.z));
            }
            set => localEulerAngles = parentTransform == null ? value : Vector3.Sub(value, parentTransform.eulerAngles);
        }

        public Quaternion rotation
        {
            get => Quaternion.Euler(eulerAngles);
            set => eulerAngles = value.eulerAngles;
        }

        public void Rotate(Vector3 eulers) => localEulerAngles = Vector3.Add(localEulerAngles, eulers);

        public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));

        // Moves along the object's own axes, turned by its z angle.
        public void Translate(Vector3 translation)
        {
            double a = eulerAngles.z * Math.PI / 180;
            float c = (float)Math.Cos(a), s = (float)Math.Sin(a);
            position = Vector3.Add(position, new Vector3(translation.x * c - translation.y * s, translation.x * s + translation.y * c, translation.z));
        }

        // Walks the path by child name, inactive children included. A missing child is made
        // blank, as the unwritten scene would have held it.
        public Transform Find(string path)
        {
            var t = this;
            foreach (var part in path.Split('/'))
            {
                var next = t.children.Find(c => c.go.name == part);
                if (next == null)
                {
                    var child = new GameObject(part);
                    child.transform.Attach(t);
                    next = child.transform;
                }
                t = next;
            }
            return t;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
