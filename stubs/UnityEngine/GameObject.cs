// Stands in for the game engine's objects: one in-memory scene list of GameObjects and their
// components, with look-ups, copies, removal and coroutines as the scripts use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        /// <summary>Active objects of the type, or the components of that type on active objects.</summary>
        public static Object[] FindObjectsOfType(Type type) =>
            GameObject.all.Where(g => g.activeInHierarchy)
                .SelectMany<GameObject, Object>(g => type == typeof(GameObject) ? new Object[] { g } : g.components.Where(type.IsInstanceOfType))
                .ToArray();

        public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();

        /// <summary>
        /// Copies only this object, with shallow member copies of its components. Children are not
        /// copied and no Awake runs on the copy, whereas Unity clones the whole hierarchy and calls
        /// Awake on an active clone.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original as GameObject;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag, activeSelf = source.activeSelf };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var c in source.components.Where(c => !(c is Transform)))
            {
                var clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            return copy as T;
        }

        /// <summary>
        /// Removes the object and everything under it at once, while Unity waits until the end of
        /// the frame. A component passed here matches no object and nothing is removed, unlike
        /// Unity, which removes the component.
        /// </summary>
        public static void Destroy(Object obj)
        {
            var gone = obj as GameObject;
            foreach (var g in GameObject.all.Where(g => g.IsUnder(gone)).ToList())
            {
                GameObject.all.Remove(g);
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
            }
        }

        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public string tag = "Untagged";
        public bool activeSelf = true;
        public readonly Transform transform;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            foreach (var type in components)
                AddComponent(type);
            all.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        internal bool IsUnder(GameObject root) => this == root || (transform.parent != null && transform.parent.gameObject.IsUnder(root));

        public void SetActive(bool value) => activeSelf = value;

        public bool CompareTag(string tag) => this.tag == tag;

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => all.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

        /// <summary>Calls the named method, whatever its visibility, on each component; logs when none has it.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!Receive(methodName, value))
                Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        internal bool Receive(string methodName, object value)
        {
            bool received = false;
            foreach (var c in components.ToList())
            {
                var method = c.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                if (method == null)
                    continue;
                var args = method.GetParameters().Length == 0 ? null : new[] { value };
                method.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
                received = true;
            }
            return received;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Transform parent;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        class Routine
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator steps;
            public double due;
        }

        static readonly List<Routine> routines = new List<Routine>();

        public static void print(object message) => Debug.Log(message);

        public void StartCoroutine(string methodName)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            var routine = new Routine { owner = this, name = methodName, steps = (IEnumerator)method.Invoke(this, null) };
            routines.Add(routine);
            Step(routine);
        }

        public void StopCoroutine(string methodName) => routines.RemoveAll(r => r.owner == this && r.name == methodName);

        /// <summary>Resumes each coroutine whose wait is over, dropping those of destroyed objects.</summary>
        internal static void RunDue()
        {
            foreach (var r in routines.ToList())
            {
                if (r.owner.destroyed)
                    routines.Remove(r);
                else if (routines.Contains(r) && r.due <= Time.time + 1e-6)
                    Step(r);
            }
        }

        static void Step(Routine r)
        {
            bool more = r.steps.MoveNext();
            if (!more || !routines.Contains(r))
                routines.Remove(r);
            else
                r.due = Time.time + ((r.steps.Current as WaitForSeconds)?.seconds ?? 0);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
