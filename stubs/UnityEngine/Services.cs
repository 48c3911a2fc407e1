// Stand-in for the Unity engine's static services, not the engine: time, touch input, the 2D
// raycast, PlayerPrefs (in memory for the run), Random, scene loading and WaitForSeconds.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime => 0.02f;
    }

    public enum TouchPhase
    {
        Began
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        public static int touchCount => Host.touch.HasValue ? 1 : 0;

        public static Touch GetTouch(int index)
        {
            return new Touch { phase = TouchPhase.Began, position = Host.touch.Value };
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        /// <summary>Only the zero direction is used: the collider under the point.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            return new RaycastHit2D { collider = Host.ColliderAt(origin) };
        }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue)
        {
            return values.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }
    }

    public static class Random
    {
        private static System.Random random = new System.Random();

        public static void InitState(int seed)
        {
            random = new System.Random(seed);
        }

        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }

    public static class Application
    {
        /// <summary>Destroys every object and builds the scene at the end of the frame.</summary>
        public static void LoadLevel(string name)
        {
            Host.LoadAtEndOfFrame(name);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
