// Stand-in for Unity's value types and static services (UnityEngine): vectors, time, input,
// random numbers, data folders and resources, with only the members the game's scripts call.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 down => new Vector2(0, -1);
        public static Vector2 right => new Vector2(1, 0);
        public static Vector2 zero => new Vector2(0, 0);

        public static Vector2 operator *(Vector2 v, float d) => new Vector2(v.x * d, v.y * d);

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);

        public static Vector3 operator *(Vector3 v, float d) => new Vector3(v.x * d, v.y * d, v.z * d);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        internal static Vector3 Add(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        internal static Vector3 Sub(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        internal static Vector3 Mul(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);

        // A zero scale has no inverse; that axis is then left unscaled.
        internal static Vector3 Divide(Vector3 a, Vector3 b)
            => new Vector3(b.x == 0 ? a.x : a.x / b.x, b.y == 0 ? a.y : a.y / b.y, b.z == 0 ? a.z : a.z / b.z);
    }

    public struct Quaternion
    {
        internal float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        // Unity's order: z, then x, then y, in degrees.
        internal static Quaternion Euler(Vector3 e)
        {
            double hx = e.x * Math.PI / 360, hy = e.y * Math.PI / 360, hz = e.z * Math.PI / 360;
            double cx = Math.Cos(hx), sx = Math.Sin(hx), cy = Math.Cos(hy), sy = Math.Sin(hy), cz = Math.Cos(hz), sz = Math.Sin(hz);
            return new Quaternion((float)(sx * cy * cz + cx * sy * sz), (float)(cx * sy * cz - sx * cy * sz),
                (float)(cx * cy * sz - sx * sy * cz), (float)(cx * cy * cz + sx * sy * sz));
        }

        // An all-zero quaternion, which the scripts pass for "no rotation", reads as identity.
        internal Vector3 eulerAngles
        {
            get
            {
                double n = Math.Sqrt(x * x + y * y + z * z + w * w);
                if (n == 0) return Vector3.zero;
                double qx = x / n, qy = y / n, qz = z / n, qw = w / n;
                double sinX = Math.Clamp(2 * (qw * qx - qy * qz), -1, 1);
                double ex = Math.Asin(sinX);
                double ey = Math.Atan2(2 * (qw * qy + qx * qz), 1 - 2 * (qx * qx + qy * qy));
                double ez = Math.Atan2(2 * (qw * qz + qx * qy), 1 - 2 * (qx * qx + qz * qz));
                const double deg = 180 / Math.PI;
                return new Vector3(Mathf.Angle360((float)(ex * deg)), Mathf.Angle360((float)(ey * deg)), Mathf.Angle360((float)(ez * deg)));
            }
        }
    }

    public struct Color
    {
        internal float r, g, b;

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
        }
    }

    public struct Rect
    {
        internal float x, y, width;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public float height { get; }

        public static bool operator ==(Rect a, Rect b) => a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height;

        public static bool operator !=(Rect a, Rect b) => !(a == b);
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);

        internal static float Angle360(float degrees)
        {
            float a = degrees % 360;
            return a < 0 ? a + 360 : a;
        }
    }

    public static class Random
    {
        public static int Range(int min, int max) => max <= min ? min : Engine.random.Next(min, max);

        public static float Range(float min, float max) => min + (max - min) * Engine.random.Next(0, 16777217) / 16777216f;
    }

    public static class Time
    {
        // Each frame lasts 1/60 s; inside FixedUpdate the step is Unity's fixed 0.02 s.
        public static float deltaTime => Engine.fixedStep ? 0.02f : 1 / 60f;

        public static float fixedTime => (float)Engine.time;
    }

    public enum KeyCode
    {
        A, DownArrow, Escape, Joystick1Button0, JoystickButton0, KeypadEnter, LeftArrow, Return, RightArrow, Space, UpArrow
    }

    // A key pressed by the host goes down in the next frame and comes up once it has been held.
    public static class Input
    {
        private static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        private static readonly Dictionary<KeyCode, int> held = new Dictionary<KeyCode, int>();
        private static readonly HashSet<int> mouseDown = new HashSet<int>(), mouseUp = new HashSet<int>(), mousePressed = new HashSet<int>();

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static bool GetMouseButtonDown(int button) => mouseDown.Contains(button);
        public static bool GetMouseButtonUp(int button) => mouseUp.Contains(button);

        internal static void Press(KeyCode key, int frames)
        {
            down.Add(key);
            held[key] = frames;
        }

        internal static void PressMouse(int button) => mouseDown.Add(button);

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
            foreach (var key in new List<KeyCode>(held.Keys))
                if (--held[key] <= 0)
                {
                    held.Remove(key);
                    up.Add(key);
                }
            mouseUp.Clear();
            mouseUp.UnionWith(mousePressed);
            mousePressed.Clear();
            mousePressed.UnionWith(mouseDown);
            mouseDown.Clear();
        }

        internal static void Clear()
        {
            down.Clear();
            up.Clear();
            held.Clear();
            mouseDown.Clear();
            mouseUp.Clear();
            mousePressed.Clear();
        }
    }

    // The data folders live under the folder that GAME_DATA_DIR names, by default ./gamedata.
    public static class Application
    {
        public static string persistentDataPath
            => Directory.CreateDirectory(Environment.GetEnvironmentVariable("GAME_DATA_DIR") ?? Path.Combine(Directory.GetCurrentDirectory(), "gamedata")).FullName;

        /// <summary>
        /// Here dataPath is a Data folder inside persistentDataPath, created on first read; Unity
        /// points it at the game's own data folder.
        /// </summary>
        public static string dataPath => Directory.CreateDirectory(Path.Combine(persistentDataPath, "Data")).FullName;

        /// <summary>
        /// This stub only sets a flag for the host; Unity ends the player and ignores the call in
        /// the editor.
        /// </summary>
        public static void Quit() => Engine.QuitRequested = true;
    }

    // The screen of the stand-in device.
    public static class Screen
    {
        /// <summary>
        /// This stub gives fixed sizes, where Unity reports the real screen or window size.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
        internal static bool full = true;
        internal static int sleep;
        public static bool fullScreen { set => full = value; }
        public static int sleepTimeout { set => sleep = value; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    // Resources/<path>.xml beside the program is a TextAsset; any other path, a room prefab
    // among them, is a blank prefab standing in for the missing art.
    public static class Resources
    {
        public static Object Load(string path) => Engine.Load(path);

        /// <summary>
        /// The operation is finished at once in this stub; Unity unloads asynchronously and sets
        /// isDone later.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { isDone = true };
    }

    public sealed class Coroutine { }

    public class AsyncOperation
    {
        internal bool isDone;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public sealed class WaitForEndOfFrame { }
}
