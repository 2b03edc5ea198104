// Plain stand-in for the Unity engine, not Unity itself: objects, components and behaviours, enough
// for the game's scripts to run in the player. Positions are world positions: a parent makes its
// children active or hidden with it, but does not carry them when it moves.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        /// <summary>
        /// Destroys a GameObject at once (the engine waits for the end of the frame).
        /// </summary>
        public static void Destroy(Object obj)
        {
            // Only GameObjects can be passed here: a component fails the cast and throws, while
            // Unity destroys just that component.
            EngineLoop.Destroy((GameObject)obj);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Likewise only a GameObject can be cloned; Unity also clones a component's object and
            // returns the copied component.
            return (T)(Object)EngineLoop.Clone((GameObject)(Object)original, position, rotation);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in EngineLoop.objects)
            {
                T found = go.GetComponent<T>();
                if (found != null && go.activeInHierarchy)
                {
                    return found;
                }
            }
            return null;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public string tag = "Untagged";

        public bool activeSelf { get; private set; } = true;

        public Transform transform { get; }

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (inScene)
            {
                EngineLoop.objects.Add(this);
            }
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value)
            {
                return;
            }
            List<GameObject> tree = Subtree();
            List<bool> before = tree.ConvertAll(go => go.activeInHierarchy);
            activeSelf = value;
            for (int i = 0; i < tree.Count; i++)
            {
                if (tree[i].activeInHierarchy != before[i])
                {
                    EngineLoop.ActiveChanged(tree[i]);
                }
            }
        }

        /// <summary>
        /// This object and all below it, depth first.
        /// </summary>
        internal List<GameObject> Subtree()
        {
            List<GameObject> tree = new List<GameObject> { this };
            foreach (Transform child in transform.children)
            {
                tree.AddRange(child.gameObject.Subtree());
            }
            return tree;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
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

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        /// <summary>
        /// Components on this object and its children that are active in the hierarchy.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            foreach (GameObject go in Subtree())
            {
                if (go.activeInHierarchy)
                {
                    foreach (Component component in go.components)
                    {
                        if (component is T match)
                        {
                            found.Add(match);
                        }
                    }
                }
            }
            return found.ToArray();
        }
    }

    public class Component : Object
    {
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

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return gameObject.GetComponentsInChildren<T>();
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position { get; set; }

        public Vector3 eulerAngles { get; set; }

        public Quaternion rotation
        {
            get { return Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z); }
            set { eulerAngles = value.eulerAngles; }
        }

        public Transform parent { get; private set; }

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            parent?.children.Add(this);
        }

        /// <summary>
        /// Moves in the object's own space, turned by its rotation about z.
        /// </summary>
        public void Translate(Vector3 translation)
        {
            // Only the z angle turns the step; Unity applies the full rotation, so any tilt about
            // x or y is ignored here.
            float a = eulerAngles.z * Mathf.Deg2Rad;
            position += new Vector3(translation.x * Mathf.Cos(a) - translation.y * Mathf.Sin(a),
                translation.x * Mathf.Sin(a) + translation.y * Mathf.Cos(a), translation.z);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            // Adds the angles one by one and takes the remainder by 360, which keeps the sign, so
            // turning -30 from 10 gives -20. Unity composes the rotations and reports angles from
            // 0 to 360.
            eulerAngles = new Vector3((eulerAngles.x + xAngle) % 360f, (eulerAngles.y + yAngle) % 360f, (eulerAngles.z + zAngle) % 360f);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;

        internal bool started;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return EngineLoop.StartCoroutine(this, routine);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            EngineLoop.StopCoroutine(routine);
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TextAreaAttribute : Attribute
    {
    }
}
