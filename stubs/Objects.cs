/*
 * Stand-in for Unity's engine objects: Object, GameObject, the components and MonoBehaviour, with
 * only the members that the game's scripts call. Not Unity's code; Loop.cs drives the lifecycle.
 */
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

        internal Object Clone() => (Object)MemberwiseClone();

        /// <summary>
        /// Copies a GameObject with its children and components; a reference that a copied
        /// component holds into the original points at its copy.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            var copy = ((GameObject)(Object)original).Copy(map);
            copy.name += "(Clone)";
            foreach (var component in map.Values.OfType<Component>().Where(c => !(c is Transform)))
                for (var type = component.GetType(); type != typeof(Object); type = type.BaseType)
                    foreach (var field in type.GetFields(Loop.Members | BindingFlags.DeclaredOnly))
                        if (field.GetValue(component) is Object held && map.TryGetValue(held, out var mine))
                            field.SetValue(component, mine);
            return (T)(Object)copy;
        }

        /// <summary>
        /// Takes the object out of the scene; its invokes, coroutines and tweens are dropped.
        /// </summary>
        public static void Destroy(Object obj) => ((GameObject)obj).transform.Detach();
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            // Every object here is a UI object, so its transform is a RectTransform.
            transform = (Transform)AddComponent(typeof(RectTransform));
            Loop.roots.Add(transform);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => active = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        internal bool InScene
        {
            get
            {
                var top = transform;
                while (top.parent != null) top = top.parent;
                return Loop.roots.Contains(top);
            }
        }

        internal GameObject Copy(Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name) { active = active };
            map[this] = copy;
            map[transform] = copy.transform;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            ((RectTransform)copy.transform).sizeDelta = ((RectTransform)transform).sizeDelta;
            foreach (var component in components.Where(c => !(c is Transform)))
            {
                var mine = (Component)component.Clone();
                mine.gameObject = copy;
                if (mine is MonoBehaviour behaviour) behaviour.awoken = behaviour.started = false;
                copy.components.Add(mine);
                map[component] = mine;
            }
            foreach (Transform child in transform)
                child.gameObject.Copy(map).transform.SetParent(copy.transform, false);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>
        /// Calls the method of that name, private ones included, once the time has passed.
        /// </summary>
        public void Invoke(string methodName, float time) => Loop.Schedule(this, methodName, time, 0);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Loop.Schedule(this, methodName, time, repeatRate);
        public void CancelInvoke(string methodName) => Loop.invokes.RemoveAll(i => i.Target == this && i.Method == methodName);

        /// <summary>
        /// Runs the coroutine at once up to its first yield; the loop resumes it when that is due.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Loop.Resume(new Loop.Routine(this, routine));

        public static void print(object message) => Debug.Log(message);

        internal bool Send(string methodName)
        {
            var method = GetType().GetMethod(methodName, Loop.Members, null, Type.EmptyTypes, null);
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
            return method != null;
        }
    }

    public class Transform : Component, IEnumerable
    {
        readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        /// <summary>
        /// The parents' positions add up; their rotation and scale do not carry to the children.
        /// </summary>
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }
        public Quaternion rotation { get => localRotation; set => localRotation = value; }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }

        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
        public void SetParent(Transform p) => SetParent(p, true);

        public void SetParent(Transform p, bool worldPositionStays)
        {
            var world = position;
            Detach();
            parent = p;
            Siblings.Add(this);
            if (worldPositionStays) position = world;
        }

        /// <summary>
        /// Moves this object to the end of its siblings, where it is drawn over them.
        /// </summary>
        public void SetAsLastSibling()
        {
            Siblings.Remove(this);
            Siblings.Add(this);
        }

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        List<Transform> Siblings => parent == null ? Loop.roots : parent.children;

        internal void Detach()
        {
            Siblings.Remove(this);
            parent = null;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
        public Rect rect => new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y);
    }

    // Assets have nothing to draw or play here: each is a named blank placeholder.
    public class Sprite : Object { }
    public class Texture2D : Object { }
    public class Material : Object { }

    /// <summary>
    /// There are no animation clips here: a trigger writes one line naming the animator and it.
    /// </summary>
    public class Animator : Behaviour
    {
        public void SetTrigger(string name) => Console.WriteLine($"trigger: {gameObject.name} {name}");
    }

    /// <summary>
    /// There is no speaker here: playing or stopping writes one line naming the sound.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public void Play() => Console.WriteLine($"sound: {gameObject.name} plays");
        public void Play(ulong delay) => Play();
        public void Stop() => Console.WriteLine($"sound: {gameObject.name} stops");
    }
}
