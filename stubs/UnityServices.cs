/*
 * Stand-in for the Unity engine's services and built-in components: time, logging, saved
 * preferences, resources, scene loading, 2D triggers, a 3D rigidbody, audio and sprites.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Each frame is one fixed step.</summary>
    public static class Time
    {
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float deltaTime => fixedDeltaTime;
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogException(Exception exception) => Console.Error.WriteLine(exception);
    }

    /// <summary>Kept in a small file in the working folder, so values survive a restart.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "playerprefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values => values ??= File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(line => line.Split('=')).ToDictionary(kv => kv[0], kv => int.Parse(kv[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            File.WriteAllLines(FileName, Values.Select(kv => kv.Key + "=" + kv.Value));
        }

        public static void DeleteAll()
        {
            Values.Clear();
            File.Delete(FileName);
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; }
    }

    public static class Resources
    {
        /// <summary>Reads Resources/path.json (or .txt) from the working folder; null when absent.</summary>
        public static T Load<T>(string path) where T : Object
        {
            string file = new[] { ".json", ".txt" }.Select(ext => Path.Combine("Resources", path + ext)).FirstOrDefault(File.Exists);
            return file == null ? null : new TextAsset(File.ReadAllText(file)) as T;
        }
    }

    /// <summary>Triggers only: touching is measured between circles.</summary>
    public class Collider2D : Component
    {
        internal virtual float Radius => 0;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override float Radius => radius;
    }

    public enum ForceMode
    {
        VelocityChange,
    }

    /// <summary>A body that each frame moves its object by its velocity.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public void AddForce(Vector3 force, ForceMode mode)
        {
            velocity += force;
        }

        internal override void Step(float deltaTime)
        {
            transform.position += velocity * deltaTime;
        }
    }

    public class AudioClip : Object
    {
        /// <summary>Seconds; 0 plays on until stopped.</summary>
        public float length;
    }

    /// <summary>Plays nothing audible: its time runs while it plays.</summary>
    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        public float time;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            time = 0;
            isPlaying = true;
        }

        public void Pause() => isPlaying = false;

        public void Stop()
        {
            isPlaying = false;
            time = 0;
        }

        internal override void Step(float deltaTime)
        {
            if (isPlaying)
            {
                time += deltaTime;
                if (clip != null && clip.length > 0 && time >= clip.length)
                {
                    if (loop)
                    {
                        time -= clip.length;
                    }
                    else
                    {
                        Stop();
                    }
                }
            }
        }
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX;
    }

    public class Camera : Component
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();

        /// <summary>The host's part: registers the code that builds a scene's objects.</summary>
        public static void AddScene(string sceneName, Action build) => builders[sceneName] = build;

        /// <summary>Destroys all but DontDestroyOnLoad objects and builds the scene again; in a frame, at its end.</summary>
        public static void LoadScene(string sceneName)
        {
            if (Engine.inFrame)
            {
                Engine.pendingScene = sceneName;
                return;
            }
            foreach (var g in Engine.objects.ToArray())
            {
                if (g.transform.parent == null && !g.keep)
                {
                    Engine.DestroyNow(g);
                }
            }
            builders[sceneName]();
        }
    }
}
