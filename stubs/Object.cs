// Stand-in for the Unity engine's objects, components and transforms: only what src/ calls and what
// the frame loop and the console screen in Engine.cs need. It is not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        // As in the engine, a destroyed object compares equal to null and tests false.
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || !a && !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Components are copied member by member, so their references still point at the source's
        /// objects. Unity points references inside the copied hierarchy at the copies.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = (GameObject)(Object)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.SetActive(source.activeSelf);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            foreach (Component c in source.components.Skip(1))
            {
                copy.Attach((Component)c.MemberwiseClone());
            }
            foreach (Transform child in source.transform.children)
            {
                Instantiate(child.gameObject).transform.SetParent(copy.transform);
            }
            return (T)(Object)copy;
        }

        public static void DestroyImmediate(Object o)
        {
            // This casts to GameObject, so passing a Component throws InvalidCastException, unlike
            // Unity, which destroys just that component.
            GameObject g = (GameObject)o;
            foreach (Transform child in g.transform.children.ToArray())
            {
                DestroyImmediate(child.gameObject);
            }
            g.transform.SetParent(null);
            Engine.objects.Remove(g);
            foreach (Component c in g.components)
            {
                c.destroyed = true;
                Engine.behaviours.Remove(c as MonoBehaviour);
            }
            g.destroyed = true;
        }

        public static void DontDestroyOnLoad(Object o)
        {
            ((GameObject)o).kept = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        internal bool? shownActive;
        private bool m_Active = true;

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf => m_Active;
        public bool activeInHierarchy => m_Active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            m_Active = value;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// This searches inactive objects too, unlike Unity, which by default returns only
        /// components on active objects.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                if (found == null)
                {
                    found = child.gameObject.GetComponentInChildren<T>();
                }
            }
            return found;
        }

        // A [Serializable] field left null gets a new instance, as the engine's loader does.
        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                bool serialized = f.IsPublic || f.IsDefined(typeof(SerializeField));
                if (serialized && f.GetValue(c) == null && f.FieldType.IsDefined(typeof(SerializableAttribute), false) && f.FieldType.GetConstructor(Type.EmptyTypes) != null)
                {
                    f.SetValue(c, Activator.CreateInstance(f.FieldType));
                }
            }
            Attach(c);
            return c;
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour b)
            {
                Engine.behaviours.Add(b);
            }
        }

        // Calls the method of that name, private or public, on each component that has one.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
            {
                MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal virtual void Render()
        {
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        private readonly List<IEnumerator> coroutines = new List<IEnumerator>();

        public void StartCoroutine(IEnumerator routine)
        {
            coroutines.Add(routine);
        }

        public void StopAllCoroutines()
        {
            coroutines.Clear();
        }

        /// <summary>
        /// Each coroutine takes one step at the end of the frame, including its first step, and
        /// yielded values such as WaitForSeconds are ignored. Unity runs a coroutine to its first
        /// yield at once and honours waits.
        /// </summary>
        internal void StepCoroutines()
        {
            coroutines.RemoveAll(c => !c.MoveNext());
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform m_Parent;

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Transform parent
        {
            get => m_Parent;
            set => SetParent(value);
        }

        public Vector3 position
        {
            get => m_Parent == null ? localPosition : m_Parent.position + m_Parent.rotation * localPosition;
            set => localPosition = m_Parent == null ? value : m_Parent.rotation.Inverse() * (value - m_Parent.position);
        }

        public Quaternion rotation
        {
            get => m_Parent == null ? localRotation : m_Parent.rotation * localRotation;
            set => localRotation = m_Parent == null ? value : m_Parent.rotation.Inverse() * value;
        }

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;

        // Keeps the world position and rotation, as the engine's SetParent does by default.
        public void SetParent(Transform newParent)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            m_Parent?.children.Remove(this);
            m_Parent = newParent;
            m_Parent?.children.Add(this);
            position = pos;
            rotation = rot;
        }

        public void Translate(Vector3 translation)
        {
            position += rotation * translation;
        }
    }
}
