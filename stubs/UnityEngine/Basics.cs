// Stand-in for Unity: the small value types and static services the game's scripts call (vectors,
// colours, time, input, random, logging, screen, application, camera, attributes).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
            float distance = (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
            if (distance <= maxDistanceDelta || distance == 0) { return target; }
            float k = maxDistanceDelta / distance;
            return new Vector3(current.x + dx * k, current.y + dy * k, current.z + dz * k);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b) : this(r, g, b, 1) { }
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color red => new Color(1, 0, 0);
        public static Color green => new Color(0, 1, 0);
        public static Color white => new Color(1, 1, 1);
    }

    public static class Mathf
    {
        public static float Sin(float f) => (float)Math.Sin(f);
    }

    public static class Random
    {
        static System.Random generator = new System.Random();
        public static void InitState(int seed) => generator = new System.Random(seed);
        public static int Range(int minInclusive, int maxExclusive) => minInclusive < maxExclusive ? generator.Next(minInclusive, maxExclusive) : minInclusive;
    }

    public static class Time
    {
        public static float time { get; internal set; }
        /// <summary>
        /// Fixed at 1/60 s in this stub, whereas Unity gives the measured length of the last frame.
        /// </summary>
        public static float deltaTime => 1 / 60f;
    }

    public static class Input
    {
        internal static readonly HashSet<string> pending = new HashSet<string>();
        static readonly HashSet<string> down = new HashSet<string>();
        public static Vector3 mousePosition { get; set; }
        public static bool GetMouseButtonDown(int button) => down.Contains("mouse" + button);
        /// <summary>
        /// Any string is accepted here, whereas Unity throws for a key name it does not know.
        /// </summary>
        public static bool GetKeyDown(string name) => down.Contains(name);

        internal static void NextFrame()
        {
            down.Clear();
            down.UnionWith(pending);
            pending.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Screen
    {
        /// <summary>
        /// Only prints the size here and ignores fullscreen; Unity changes the resolution.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen) => Console.WriteLine($"[screen] {width}x{height}");
    }

    public static class Application
    {
        static int frameRate = -1;
        /// <summary>
        /// Stored and printed only; Unity uses this value to cap the frame rate.
        /// </summary>
        public static int targetFrameRate { get => frameRate; set { frameRate = value; Console.WriteLine($"[app] {value} fps"); } }
        public static string streamingAssetsPath => System.IO.Path.Combine(AppContext.BaseDirectory, "StreamingAssets");

        public static void Quit()
        {
            Console.WriteLine("[app] quit");
            Host.quit = true;
        }
    }

    public class Camera : Behaviour
    {
        public float nearClipPlane = 0.3f;
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class SerializeField : Attribute { }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }
}
