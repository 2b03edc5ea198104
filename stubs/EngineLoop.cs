// Plain stand-in for the Unity engine, not Unity itself: the scene and its frames. The host builds a
// scene with new GameObject, AddComponent and field values, sets Input, and calls RunFrame; this
// sends the engine's messages by name, moves hinged bodies, finds trigger overlaps and resumes
// coroutines. No rendering, no sound and no physics beyond overlaps and the hinge.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        public const float frameTime = 0.0025f;

        /// <summary>
        /// The scene's objects in the order they were made; prefabs are not among them.
        /// </summary>
        public static readonly List<GameObject> objects = new List<GameObject>();

        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static bool running;
        static int frame;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public float until;
        }

        /// <summary>
        /// Empties the scene and sets time, input, the loaded scene and the quit back to their start.
        /// </summary>
        public static void Reset()
        {
            objects.Clear();
            routines.Clear();
            touching.Clear();
            running = false;
            frame = 0;
            Time.time = 0f;
            Time.deltaTime = 0f;
            Input.Reset();
            SceneManagement.SceneManager.loadedSceneIndex = -1;
            Application.quitRequested = false;
        }

        /// <summary>
        /// An object outside the scene, for Instantiate to copy.
        /// </summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, false);
        }

        public static void RunFrame()
        {
            if (!running)
            {
                running = true;
                foreach (GameObject go in objects.ToList())
                {
                    if (go.activeInHierarchy)
                    {
                        ActiveChanged(go);
                    }
                }
            }
            frame++;
            Time.deltaTime = frameTime;
            Time.time += frameTime;

            foreach (Behaviour b in Behaviours())
            {
                if (!b.started && IsActive(b))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }

            Physics();

            if (Input.GetMouseButtonDown(0) && Camera.main != null)
            {
                Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                Collider2D front = null;
                foreach (Collider2D c in ActiveColliders())
                {
                    if (c.OverlapPoint(point) && (front == null || c.transform.position.z < front.transform.position.z))
                    {
                        front = c;
                    }
                }
                if (front != null)
                {
                    SendAll(front.gameObject, "OnMouseDown");
                }
            }

            foreach (Behaviour b in Behaviours())
            {
                if (b.started && IsActive(b))
                {
                    Send(b, "Update");
                }
            }

            foreach (Routine r in routines.ToList())
            {
                bool ready = r.body.Current is WaitForSeconds ? Time.time >= r.until : r.frame < frame;
                if (ready && routines.Contains(r))
                {
                    Step(r);
                }
            }
            Input.EndFrame();
        }

        static void Physics()
        {
            foreach (HingeJoint2D joint in Behaviours().OfType<HingeJoint2D>())
            {
                if (IsActive(joint) && joint.connectedBody != null && joint.connectedBody.gameObject.activeInHierarchy)
                {
                    Transform body = joint.connectedBody.transform;
                    body.position = new Vector3(joint.transform.position.x, joint.transform.position.y, body.position.z);
                }
            }

            List<Collider2D> colliders = ActiveColliders();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    if (colliders[i].Overlaps(colliders[j]))
                    {
                        now.Add((colliders[i], colliders[j]));
                    }
                }
            }
            foreach ((Collider2D a, Collider2D b) in now)
            {
                SendPair(a, b, touching.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
            }
            foreach ((Collider2D a, Collider2D b) in touching)
            {
                if (!now.Contains((a, b)))
                {
                    SendPair(a, b, "OnTriggerExit2D");
                }
            }
            touching = now;
        }

        static void SendPair(Collider2D a, Collider2D b, string message)
        {
            if (IsActive(a) && IsActive(b))
            {
                SendAll(a.gameObject, message, b);
            }
            if (IsActive(a) && IsActive(b))
            {
                SendAll(b.gameObject, message, a);
            }
        }

        internal static List<Collider2D> ActiveColliders()
        {
            return Behaviours().OfType<Collider2D>().Where(IsActive).ToList();
        }

        static List<Behaviour> Behaviours()
        {
            return objects.SelectMany(go => go.components.OfType<Behaviour>()).ToList();
        }

        static bool IsActive(Behaviour b)
        {
            return b.enabled && b.gameObject.activeInHierarchy;
        }

        static void SendAll(GameObject go, string message, params object[] args)
        {
            // Disabled behaviours get no message here, while Unity sends trigger messages to
            // disabled scripts too.
            foreach (Behaviour b in go.components.OfType<Behaviour>().ToList())
            {
                if (b.enabled)
                {
                    Send(b, message, args);
                }
            }
        }

        /// <summary>
        /// Calls the method of that name, private or not, as the engine does.
        /// </summary>
        static void Send(Behaviour b, string message, params object[] args)
        {
            if (!messages.TryGetValue((b.GetType(), message), out MethodInfo method))
            {
                for (Type t = b.GetType(); t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
                }
                messages[(b.GetType(), message)] = method;
            }
            method?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        /// <summary>
        /// Sends OnEnable or OnDisable for a change of activeInHierarchy; hiding stops the routines.
        /// </summary>
        internal static void ActiveChanged(GameObject go)
        {
            if (!running)
            {
                return;
            }
            bool active = go.activeInHierarchy;
            if (!active)
            {
                routines.RemoveAll(r => r.owner.gameObject == go);
            }
            SendAll(go, active ? "OnEnable" : "OnDisable");
        }

        /// <summary>
        /// The object leaves the list at once; Unity's Destroy waits until the end of the current
        /// frame.
        /// </summary>
        internal static void Destroy(GameObject go)
        {
            go.SetActive(false);
            foreach (GameObject part in go.Subtree())
            {
                objects.Remove(part);
            }
        }

        /// <summary>
        /// A new active object in the scene with copies of the original's components and the
        /// fields their own classes declare.
        /// </summary>
        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = new GameObject(original.name + "(Clone)");
            clone.tag = original.tag;
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (Component component in original.components)
            {
                if (component is Transform)
                {
                    continue;
                }
                Component copy = clone.AddComponent(component.GetType());
                for (Type t = component.GetType(); t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        field.SetValue(copy, field.GetValue(component));
                    }
                }
            }
            ActiveChanged(clone);
            return clone;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Step(r);
            return new Coroutine();
        }

        internal static void StopCoroutine(IEnumerator body)
        {
            routines.RemoveAll(r => r.body == body);
        }

        static void Step(Routine r)
        {
            r.frame = frame;
            if (!r.body.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            if (r.body.Current is WaitForSeconds wait)
            {
                r.until = Time.time + wait.seconds;
            }
        }
    }
}
