// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform, RectTransform): plain objects in one static scene, no renderer.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }

    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public static implicit operator bool(Object obj)
        {
            return obj != null;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aGone = ReferenceEquals(a, null) || a.destroyed;
            bool bGone = ReferenceEquals(b, null) || b.destroyed;
            if (aGone || bGone)
            {
                return aGone && bGone;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object && this == (Object)other;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return World.Clone(original, null, null, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return World.Clone(original, null, position, rotation);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return World.Clone(original, parent, null, null);
        }

        public static void Destroy(Object obj)
        {
            World.destroyQueue.Add(obj);
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            // Only components are collected in this stub, so FindObjectsOfType<GameObject>()
            // returns an empty array, whereas Unity returns the active game objects.
            List<T> found = new List<T>();
            foreach (GameObject go in World.objects.ToArray())
            {
                if (!go.activeInHierarchy || go.asset)
                {
                    continue;
                }
                foreach (Component component in go.components)
                {
                    if (component is T match)
                    {
                        found.Add(match);
                    }
                }
            }
            return found.ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool asset;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            World.objects.Add(this);
        }

        public Transform transform { get; internal set; }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy)
            {
                World.Wake(this);
            }
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T match)
                {
                    return match;
                }
            }
            return default(T);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            if ((type.Namespace == "UnityEngine.UI" || type == typeof(CanvasGroup)) && !(transform is RectTransform))
            {
                transform.ReplaceWith(new RectTransform());
            }
            Attach(component);
            if (activeInHierarchy && !asset)
            {
                World.Wake(component);
            }
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            if (component is Transform t)
            {
                transform = t;
                components.Insert(0, t);
            }
            else
            {
                components.Add(component);
            }
        }

        public static GameObject Find(string name)
        {
            // This stub matches the whole name only; Unity's GameObject.Find also accepts a path
            // of names joined by slashes.
            foreach (GameObject go in World.objects)
            {
                if (go.name == name && go.activeInHierarchy && !go.asset && !go.destroyed)
                {
                    return go;
                }
            }
            return null;
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component component in components.ToArray())
            {
                if (component is MonoBehaviour && World.Send(component, methodName))
                {
                    received = true;
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
            }
        }
    }

    public class Component : Object
    {
        internal bool awoken;
        internal bool started;

        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                bool was = isEnabled;
                isEnabled = value;
                // Only enabling sends a message here; turning a behaviour off sends no OnDisable,
                // which Unity would call.
                if (!was && value && awoken && gameObject.activeInHierarchy)
                {
                    World.Send(this, "OnEnable");
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return World.StartRoutine(this, routine);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return World.StartRoutine(this, (IEnumerator)World.Call(this, methodName, null));
        }

        public void StopAllCoroutines()
        {
            World.StopRoutines(this);
        }

        public void Invoke(string methodName, float time)
        {
            World.invokes.Add(new World.Invocation { owner = this, method = methodName, at = Time.time + time });
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 eulerAngles;
        public Vector3 localScale = Vector3.one;

        public Vector3 position
        {
            // In this stub, world position is the parent's position plus the local offset,
            // ignoring the parent's rotation and scale, which Unity applies; eulerAngles is
            // likewise kept per transform, with no parent rotation added as in Unity.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Vector3 forward
        {
            get
            {
                float pitch = eulerAngles.x * Mathf.Deg2Rad;
                float yaw = eulerAngles.y * Mathf.Deg2Rad;
                return new Vector3((float)(Math.Sin(yaw) * Math.Cos(pitch)), (float)-Math.Sin(pitch), (float)(Math.Cos(yaw) * Math.Cos(pitch)));
            }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
            position = world;
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Transform Find(string name)
        {
            // Only direct children with exactly that name are matched here; Unity's Transform.Find
            // also follows a path of names separated by slashes.
            foreach (Transform child in children)
            {
                if (child.name == name)
                {
                    return child;
                }
            }
            return null;
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            // This stub adds to each Euler angle and wraps it into [0, 360); Unity composes the
            // turn as a rotation about the local axes, so for a transform already turned on
            // several axes the results can differ.
            eulerAngles = new Vector3(Mathf.Repeat(eulerAngles.x + xAngle, 360f), Mathf.Repeat(eulerAngles.y + yAngle, 360f), Mathf.Repeat(eulerAngles.z + zAngle, 360f));
        }

        internal void ReplaceWith(Transform other)
        {
            other.localPosition = localPosition;
            other.eulerAngles = eulerAngles;
            other.localScale = localScale;
            other.parentTransform = parentTransform;
            other.children = children;
            if (parentTransform != null)
            {
                parentTransform.children[parentTransform.children.IndexOf(this)] = other;
            }
            foreach (Transform child in children)
            {
                child.parentTransform = other;
            }
            gameObject.components.Remove(this);
            gameObject.Attach(other);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }
}
