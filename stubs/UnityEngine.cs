// Stand-in for the game engine's object model (UnityEngine), which is the host program and is not
// rebuilt here: objects, components, the life cycle (Awake, OnEnable, Start) and coroutines, with
// only the members that the scripts in src/ call. EngineHost.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // A destroyed object compares equal to null, as in the engine.
        private static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Clones a GameObject with its children and components: public and [SerializeField] fields
        /// are copied, and references to parts of the original point at the clone's own parts. The
        /// clone is put under parent and woken.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            // Only a GameObject can be passed here, and a component throws InvalidCastException.
            // Unity also accepts a component: it clones that component's whole object and returns
            // the clone's matching component.
            GameObject clone = CloneTree((GameObject)(Object)original, map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                CopyFields(pair.Key, pair.Value, map);
            }
            clone.name = original.name + "(Clone)";
            clone.transform.parent = parent;
            clone.Wake();
            return (T)(Object)clone;
        }

        private static GameObject CloneTree(GameObject original, Dictionary<Object, Object> map)
        {
            GameObject clone = new GameObject(original.name);
            clone.layer = original.layer;
            clone.activeSelf = original.activeSelf;
            map[original.transform] = clone.transform;
            foreach (Component component in original.components)
            {
                if (!(component is Transform))
                {
                    Component copy = (Component)Activator.CreateInstance(component.GetType(), true);
                    clone.Attach(copy);
                    map[component] = copy;
                }
            }
            foreach (Transform child in original.transform.children)
            {
                CloneTree(child.gameObject, map).transform.parent = clone.transform;
            }
            return clone;
        }

        private static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            for (Type type = from.GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!field.IsPublic && !field.IsDefined(typeof(SerializeField)))
                    {
                        continue;
                    }
                    object value = field.GetValue(from);
                    if (value is Object[] array)
                    {
                        Object[] copy = (Object[])array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                        {
                            copy[i] = Remap(copy[i], map);
                        }
                        value = copy;
                    }
                    field.SetValue(to, value is Object o ? Remap(o, map) : value);
                }
            }
        }

        private static Object Remap(Object o, Dictionary<Object, Object> map)
        {
            Object clone;
            if (o is GameObject go && map.TryGetValue(go.transform, out clone))
            {
                return ((Component)clone).gameObject;
            }
            return !ReferenceEquals(o, null) && map.TryGetValue(o, out clone) ? clone : o;
        }

        /// <summary>
        /// Destruction happens at once here and calls no OnDisable or OnDestroy. Unity delays
        /// destruction to the end of the frame and calls OnDestroy.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                go.transform.parent = null;
                go.DestroyTree();
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                component.OnDestroyed();
            }
            else
            {
                obj.destroyed = true;
            }
        }

        // No scene is ever unloaded by the stand-in, so every object already outlives loads.
        public static void DontDestroyOnLoad(Object target) { }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            Attach(new Transform());
            all.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public bool activeSelf { get; internal set; }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Deactivating calls no OnDisable here, unlike Unity.
        /// </summary>
        public void SetActive(bool value)
        {
            if (activeSelf != value)
            {
                activeSelf = value;
                Wake();
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            if (component is MonoBehaviour behaviour && activeInHierarchy)
            {
                behaviour.Wake();
            }
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        /// <summary>Components of type T on this object and its active children, depth first.</summary>
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            CollectInChildren(found);
            return found.ToArray();
        }

        private void CollectInChildren<T>(List<T> found)
        {
            foreach (Component component in components)
            {
                if (component is T match)
                {
                    found.Add(match);
                }
            }
            foreach (Transform child in transform.children)
            {
                if (child.gameObject.activeSelf)
                {
                    child.gameObject.CollectInChildren(found);
                }
            }
        }

        // Awake (once) and OnEnable for every behaviour below an object that is now active.
        internal void Wake()
        {
            if (!activeInHierarchy)
            {
                return;
            }
            foreach (Component component in components.ToArray())
            {
                if (component is MonoBehaviour behaviour)
                {
                    behaviour.Wake();
                }
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Wake();
            }
        }

        internal void DestroyTree()
        {
            destroyed = true;
            all.Remove(this);
            foreach (Component component in components)
            {
                component.OnDestroyed();
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.DestroyTree();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        internal virtual void OnDestroyed() { destroyed = true; }
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return parentTransform; }
            // Setting parent keeps localPosition unchanged here, while Unity's parent setter keeps
            // the world position and changes the local one.
            set
            {
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
            }
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field here, so changing it calls neither OnEnable nor OnDisable, as
        /// Unity's enabled property does.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal static readonly List<MonoBehaviour> all = new List<MonoBehaviour>();
        internal static readonly List<Routine> routines = new List<Routine>();

        private bool awoken;
        internal bool started;

        internal void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                all.Add(this);
                Call("Awake");
            }
            if (enabled && !destroyed)
            {
                Call("OnEnable");
            }
        }

        internal void Call(string method)
        {
            MethodInfo info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (info != null)
            {
                info.Invoke(this, null);
            }
        }

        /// <summary>Runs the routine at once up to its first yield; frames run the rest.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            // Returns nothing here, where Unity returns a Coroutine handle.
            Routine started = new Routine(this, routine);
            routines.Add(started);
            started.Step();
        }

        public void StartCoroutine(string methodName, object value)
        {
            MethodInfo info = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            StartCoroutine((IEnumerator)info.Invoke(this, new object[] { value }));
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Routine running in routines)
            {
                if (running.root == routine)
                {
                    running.stopped = true;
                }
            }
        }

        public void StopAllCoroutines()
        {
            foreach (Routine running in routines)
            {
                if (running.owner == this)
                {
                    running.stopped = true;
                }
            }
        }

        internal override void OnDestroyed()
        {
            base.OnDestroyed();
            StopAllCoroutines();
        }
    }

    /// <summary>
    /// A running coroutine: yield return null waits for the next frame, and a yielded IEnumerator
    /// runs nested to its end before the outer one goes on.
    /// </summary>
    internal class Routine
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator root;
        private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal int frame;
        internal bool stopped;

        internal Routine(MonoBehaviour owner, IEnumerator root)
        {
            this.owner = owner;
            this.root = root;
            stack.Push(root);
        }

        internal void Step()
        {
            while (!stopped)
            {
                IEnumerator top = stack.Peek();
                if (!top.MoveNext())
                {
                    stack.Pop();
                    stopped = stack.Count == 0;
                }
                else if (top.Current is IEnumerator nested)
                {
                    stack.Push(nested);
                }
                else
                {
                    // Any yielded value that is not an IEnumerator, such as a WaitForSeconds,
                    // waits just one frame here, while Unity waits for what that value describes.
                    frame = EngineHost.frameCount;
                    return;
                }
            }
        }
    }
}
