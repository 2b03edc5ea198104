// Plain stand-in for the Unity engine, not Unity itself: sprites and clips are blank placeholders
// with a name; renderers, sound and particles only record their state; Debug.Log prints to the
// console; Application.Quit records that the application quits.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public bool enabled = true;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        /// <summary>
        /// Every clip given to PlayOneShot, in order.
        /// </summary>
        public readonly List<AudioClip> playedOneShots = new List<AudioClip>();

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            playedOneShots.Add(oneShot);
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static bool quitRequested { get; internal set; }

        public static void Quit()
        {
            quitRequested = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The build index last asked for, or -1.
        /// </summary>
        public static int loadedSceneIndex { get; internal set; } = -1;

        public static void LoadScene(int sceneBuildIndex)
        {
            loadedSceneIndex = sceneBuildIndex;
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}

namespace UnityEngine.Video
{
    public class VideoClip : Object
    {
        public double length;
    }

    /// <summary>
    /// Plays its clip as frames run and raises loopPointReached when the clip's length is reached.
    /// </summary>
    public class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);

        public event EventHandler loopPointReached;

        public VideoClip clip;
        public double time;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        void Update()
        {
            if (isPlaying)
            {
                time += Time.deltaTime;
                if (time >= clip.length)
                {
                    isPlaying = false;
                    loopPointReached?.Invoke(this);
                }
            }
        }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        public string text = "";
    }
}
