// Stand-in for the Unity engine: objects, components, transforms and behaviours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        public override string ToString() => name;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o && this == o;
        public override int GetHashCode() => base.GetHashCode();
    }

    public enum Space { World, Self }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool selfActive = true;

        /// <summary>
        /// Any string is accepted as a tag here, while Unity throws for a tag that is not defined
        /// in the project.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.Register(this);
        }

        public bool activeSelf => selfActive;

        public bool activeInHierarchy => selfActive && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            // Only the flag changes. Unity would run Awake and OnEnable at once, while here Awake
            // waits for the next frame and OnEnable never runs.
            selfActive = value;
        }

        void Attach(Component c)
        {
            c.gameObject = this;
            c.name = name;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            Attach(c);
            if (c is MonoBehaviour b) Engine.Added(b);
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (var c in components)
            {
                if (c is T t) return t;
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>() where T : class
        {
            var found = new List<T>();
            Collect(found);
            return found.ToArray();
        }

        internal void Collect<T>(List<T> found) where T : class
        {
            found.AddRange(components.OfType<T>());
            foreach (var child in transform.children) child.gameObject.Collect(found);
        }

        public static GameObject Find(string name) => Engine.Find(name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() where T : class => gameObject.GetComponentsInChildren<T>();
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// Positions are in world space and kept on each transform alone. Unlike in Unity, moving a
        /// parent leaves its children where they are.
        /// </summary>
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public void Translate(float x, float y, float z, Space relativeTo)
        {
            var move = new Vector3(x, y, z);
            if (relativeTo == Space.Self) move = rotation * move;
            position += move;
        }

        public void Rotate(float x, float y, float z, Space relativeTo)
        {
            var turn = Quaternion.Euler(x, y, z);
            rotation = relativeTo == Space.Self ? rotation * turn : turn * rotation;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class Coroutine
    {
        internal readonly IEnumerator routine;
        internal readonly MonoBehaviour owner;
        internal int resumeFrame;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }
    }

    public class YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        internal void Call(string method)
        {
            var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m == null) return;
            try
            {
                // The return value is dropped, so a Start written as an IEnumerator runs none of
                // its body. Unity runs such a Start as a coroutine.
                m.Invoke(this, null);
            }
            catch (TargetInvocationException e)
            {
                Engine.LogException(e.InnerException);
            }
        }
    }
}
