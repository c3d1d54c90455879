// Stand-in for Unity's built-in components (UnityEngine): colliders, bodies, audio, camera,
// animator and sprites. They hold their values; the frame moves the 2D bodies, audio sources
// record what they play, and nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 offset;
        public Vector2 size = new Vector2(1, 1);
    }

    public class CircleCollider2D : Collider2D { }

    public class Collider : Component { }

    public class Rigidbody2D : Component
    {
        internal bool asleep;

        public Vector2 velocity;
        public float gravityScale = 1;
        public bool freezeRotation;

        public void Sleep() => asleep = true;

        public void WakeUp() => asleep = false;
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public Vector3 velocity;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        internal bool playing;
        internal readonly List<AudioClip> shots = new List<AudioClip>();

        public void Play() => playing = true;

        public void Stop() => playing = false;

        public void PlayOneShot(AudioClip clip) => shots.Add(clip);
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public Rect rect = new Rect(0, 0, 1, 1);

        // The first active camera tagged MainCamera.
        public static Camera main => Engine.FindCamera("MainCamera");

        // An orthographic view centred on the camera, mapped into its rect on the screen.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            float w = Screen.width * rect.width, h = Screen.height * rect.height;
            var p = transform.position;
            float vx = (position.x - p.x) / (2 * orthographicSize * w / h) + 0.5f;
            float vy = (position.y - p.y) / (2 * orthographicSize) + 0.5f;
            return new Vector3(Screen.width * rect.x + vx * w, Screen.height * rect.y + vy * h, position.z - p.z);
        }
    }

    public class Animator : Behaviour
    {
        internal readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;
    }

    public class Renderer : Component { }

    public class Sprite : Object { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        internal Color tint;

        public Color color { set => tint = value; }
    }

    public class TextAsset : Object
    {
        internal TextAsset(string text) => this.text = text;

        public string text { get; }
    }
}
