/*
 * Turns typed lines into key and mouse input held over a number of engine frames, and prints the
 * scene's state on request. Load resets the engine and builds the scene named by its arguments.
 * Command parses one line and passes it to PressKey, Drag, Run or Show. Every frame goes through
 * Frame, which stops the player for good once the scene loads another scene or asks to quit. Find
 * and Show read the engine's object list in the order the objects were made.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// Does the engine's part for one scene: builds it, turns typed lines into input and frames, and
/// ends when the scene asks for another scene or the application quits.
/// </summary>
public class Player
{
    /// <summary>
    /// Largest pointer move in world units per drag frame; for example, a drag of 1 unit takes 20
    /// frames.
    /// </summary>
    const float DRAG_STEP = 0.05f;

    /// <summary>
    /// Set by Frame. Once true, Command and Frame do nothing, and Program stops reading lines.
    /// </summary>
    public bool ended;

    public void Load(params string[] args)
    {
        // Clears objects, time, input and the scene and quit flags left by an earlier load, so
        // Build starts from an empty scene.
        EngineLoop.Reset();
        ended = false;
        bool known;
        try
        {
            // int.Parse inside Build throws FormatException for a scene number that is not a
            // number; that case is reported like an unknown scene.
            known = Scenes.Build(args);
        }
        catch (FormatException)
        {
            known = false;
        }
        if (!known)
        {
            Console.WriteLine($"unknown scene '{string.Join(" ", args)}'; scenes: {Scenes.USAGE}");
        }
    }

    public GameObject Find(string name)
    {
        // Prefers an active object with that name and falls back to an inactive one, so hidden
        // objects can still be found; among equals the first one made wins, and null means none.
        return EngineLoop.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy)
            ?? EngineLoop.objects.FirstOrDefault(go => go.name == name);
    }

    public void Command(string line)
    {
        // Repeated spaces give no empty words; a blank line gives no words and is ignored.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (ended || words.Length == 0)
        {
            return;
        }
        try
        {
            switch (words[0])
            {
                case "key":
                    // One frame time rounds to exactly one frame held, and PressKey adds one more
                    // frame after the release.
                    PressKey(Key(words[1]), EngineLoop.frameTime);
                    return;
                case "hold":
                    // For example, hold W 0.5 gives 200 frames with W held, then one frame with it
                    // released.
                    PressKey(Key(words[1]), Number(words[2]));
                    return;
                case "click":
                    // With no target, the drag has zero steps: press and release happen at the
                    // object's own position.
                    Drag(words[1], null);
                    return;
                case "drag":
                    Drag(words[1], new Vector3(Number(words[2]), Number(words[3]), 0f));
                    return;
                case "wait":
                    Run(Number(words[1]));
                    return;
                case "show":
                    Show();
                    return;
            }
            Console.WriteLine($"unknown command '{line}'; commands: key K, hold K SECONDS, click NAME, drag NAME X Y, wait SECONDS, show");
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
        {
            Console.WriteLine($"cannot read '{line}': {e.Message}");
        }
    }

    static KeyCode Key(string name)
    {
        // The match ignores case, so "w" and "W" both give KeyCode.W.
        return (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
    }

    static float Number(string text)
    {
        // The invariant culture makes '.' the decimal separator whatever the machine's locale.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    void PressKey(KeyCode key, float seconds)
    {
        Input.SetKey(key, true);
        Run(seconds);
        Input.SetKey(key, false);
        // The extra frame after the release lets scripts see the key up; it does nothing if the
        // scene ended while the key was held.
        Frame();
    }

    /// <summary>
    /// Presses the left button on the object; with a target, moves there in small steps first.
    /// </summary>
    void Drag(string name, Vector3? target)
    {
        GameObject go = Find(name);
        if (go == null)
        {
            Console.WriteLine($"no object named '{name}'");
            return;
        }
        // The pointer goes to the object first, so the press frame sees GetMouseButtonDown over it
        // and the engine can send OnMouseDown.
        Vector3 from = go.transform.position;
        Vector3 to = target ?? from;
        Point(from);
        Input.SetMouseButton(true);
        Frame();
        Vector3 way = to - from;
        // Only the x and y distance counts. From (0,0) to (1,0): 1 / 0.05 rounds up to 20 steps,
        // and step i sits at i/20 of the way, so the last step lands exactly on the target; zero
        // distance gives no steps.
        int steps = (int)Math.Ceiling(Math.Sqrt(way.x * way.x + way.y * way.y) / DRAG_STEP);
        for (int i = 1; i <= steps; i++)
        {
            Point(from + way * ((float)i / steps));
            Frame();
        }
        // This frame is the one where GetMouseButtonUp is true.
        Input.SetMouseButton(false);
        Frame();
    }

    static void Point(Vector3 world)
    {
        Camera camera = Camera.main;
        if (camera != null)
        {
            // Without a main camera the pointer keeps its last screen position.
            Input.mousePosition = camera.WorldToScreenPoint(world);
        }
    }

    void Run(float seconds)
    {
        // For example, wait 1 gives 400 frames; zero or negative seconds still run one frame.
        int frames = Math.Max(1, (int)Math.Round(seconds / EngineLoop.frameTime));
        for (int i = 0; i < frames; i++)
        {
            Frame();
        }
    }

    void Frame()
    {
        // After the end no frame runs, so Show reports the scene as it was at the change.
        if (ended)
        {
            return;
        }
        EngineLoop.RunFrame();
        // Reset sets -1 to mean no scene loaded. This test comes first, so a frame that both loads
        // and quits is reported as a load.
        if (SceneManager.loadedSceneIndex >= 0)
        {
            Console.WriteLine($"load scene {SceneManager.loadedSceneIndex}");
            ended = true;
        }
        else if (Application.quitRequested)
        {
            Console.WriteLine("the application quits");
            ended = true;
        }
    }

    static void Show()
    {
        Console.WriteLine($"time {Time.time:0.00} s");
        // Only active objects are listed, each on one line in the order they were made.
        foreach (GameObject go in EngineLoop.objects.Where(go => go.activeInHierarchy))
        {
            List<string> parts = new List<string> { go.name + " " + go.transform.position };
            if (go.transform.eulerAngles.z != 0f)
            {
                parts.Add($"rotation {go.transform.eulerAngles.z:0}");
            }
            foreach (Component c in go.GetComponents<Component>())
            {
                // Each component adds at most one part, by its first matching case; components
                // that match no case add nothing.
                switch (c)
                {
                    case SpriteRenderer sr:
                        parts.Add($"sprite {sr.sprite?.name ?? "none"}" + (sr.enabled ? "" : " (not drawn)"));
                        break;
                    case TextMeshProUGUI text:
                        // Newlines are escaped so a multi-line text still fits on its object's one
                        // line.
                        parts.Add($"text \"{text.text.Replace("\n", "\\n")}\"");
                        break;
                    case Image image:
                        parts.Add("image " + (image.enabled ? "on" : "off"));
                        break;
                    case Slider slider:
                        parts.Add($"slider {slider.value:0.00}");
                        break;
                    case AudioSource audio:
                        parts.Add("audio " + (audio.isPlaying ? "playing" : "stopped")
                            + (audio.playedOneShots.Count > 0 ? ", last played " + audio.playedOneShots.Last().name : ""));
                        break;
                    case ParticleSystem particles:
                        parts.Add("particles " + (particles.isPlaying ? "playing" : "stopped"));
                        break;
                    case VideoPlayer video:
                        parts.Add($"video {video.time:0.00} of {video.clip.length:0.00} s");
                        break;
                    case GrabbableObject grabbable when grabbable.isGrabbed:
                        parts.Add("grabbed");
                        break;
                }
            }
            Console.WriteLine(string.Join(", ", parts));
        }
    }
}
