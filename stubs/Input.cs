// Plain stand-in for the Unity engine, not Unity itself: input that the host sets for each frame,
// time that the frames advance, and an orthographic camera.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode
    {
        None,
        Backspace, Tab, Return, Escape, Space,
        UpArrow, DownArrow, LeftArrow, RightArrow,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();
        static bool mouseHeld;
        static bool mouseHeldBefore;

        /// <summary>
        /// The pointer in screen pixels, set by the host.
        /// </summary>
        public static Vector3 mousePosition { get; set; }

        public static bool anyKey
        {
            get { return held.Count > 0 || mouseHeld; }
        }

        public static bool anyKeyDown
        {
            get { return held.Any(k => !heldBefore.Contains(k)) || GetMouseButtonDown(0); }
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return held.Contains(key) && !heldBefore.Contains(key);
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && mouseHeld;
        }

        /// <summary>
        /// Any button other than 0 always reads false here, unlike Unity.
        /// </summary>
        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && mouseHeld && !mouseHeldBefore;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && !mouseHeld && mouseHeldBefore;
        }

        public static void SetKey(KeyCode key, bool down)
        {
            if (down)
            {
                held.Add(key);
            }
            else
            {
                held.Remove(key);
            }
        }

        /// <summary>
        /// Holds or lets go of the left button.
        /// </summary>
        public static void SetMouseButton(bool down)
        {
            mouseHeld = down;
        }

        internal static void EndFrame()
        {
            heldBefore.Clear();
            heldBefore.UnionWith(held);
            mouseHeldBefore = mouseHeld;
        }

        internal static void Reset()
        {
            held.Clear();
            mouseHeld = false;
            EndFrame();
            mousePosition = new Vector3(0f, 0f, 0f);
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }

        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720, while Unity reports the real window size.
        /// </summary>
        public static int width
        {
            get { return 1280; }
        }

        public static int height
        {
            get { return 720; }
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        /// <summary>
        /// The active camera whose object is tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            // Only the object's activity is checked, not whether the Camera component is enabled;
            // Unity needs an enabled camera.
            get
            {
                return EngineLoop.objects
                    .Where(go => go.activeInHierarchy && go.tag == "MainCamera")
                    .Select(go => go.GetComponent<Camera>())
                    .FirstOrDefault(c => c != null);
            }
        }

        float UnitsPerPixel
        {
            get { return 2f * orthographicSize / Screen.height; }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (position.x - Screen.width / 2f) * UnitsPerPixel,
                c.y + (position.y - Screen.height / 2f) * UnitsPerPixel, c.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3(Screen.width / 2f + (position.x - c.x) / UnitsPerPixel,
                Screen.height / 2f + (position.y - c.y) / UnitsPerPixel, position.z - c.z);
        }
    }
}
