// Stand-in for the Unity engine's world and input API (UnityEngine): vectors, bounds, the
// orthographic camera, the screen, random numbers, sprites and animators, and the player's input,
// which the host sets for one frame.
using System;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero { get { return new Vector2(0, 0); } }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        /// <summary>
        /// Floats are compared exactly here, unlike Unity, whose == treats vectors within a tiny
        /// distance of each other as equal.
        /// </summary>
        public static bool operator ==(Vector2 a, Vector2 b) { return a.x == b.x && a.y == b.y; }
        public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }
        public override bool Equals(object o) { return o is Vector2 v && v == this; }
        public override int GetHashCode() { return HashCode.Combine(x, y); }
        public override string ToString() { return "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ")"; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public override string ToString() { return "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ", " + z.ToString("0.00") + ")"; }
    }

    public struct Quaternion
    {
        /// <summary>
        /// A blank struct with no components, unlike Unity's identity, which is the rotation (0, 0,
        /// 0, 1).
        /// </summary>
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public struct Bounds
    {
        public Vector3 min, size;
        public Vector3 max { get { return min + size; } }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class Screen
    {
        public static int width = 720, height = 1280;
        public static float dpi = 320;
    }

    public class Camera : Component
    {
        public float orthographicSize = 5;
        public float aspect { get { return (float)Screen.width / Screen.height; } }

        public static Camera main
        {
            // The first active camera, whatever its tag, unlike Unity, which looks for an enabled
            // camera tagged MainCamera.
            get { return Engine.active<Camera>().FirstOrDefault(); }
        }

        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            Vector3 p = transform.position;
            float h = orthographicSize * 2;
            return new Vector3(p.x + (v.x - 0.5f) * h * aspect, p.y + (v.y - 0.5f) * h, p.z + v.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            return ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z));
        }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 p = transform.position;
            float h = orthographicSize * 2;
            return new Vector3(((w.x - p.x) / (h * aspect) + 0.5f) * Screen.width, ((w.y - p.y) / h + 0.5f) * Screen.height, w.z - p.z);
        }
    }

    public class Sprite : Object
    {
        internal readonly Vector2 size;
        /// <summary>A blank sprite of this size in world units.</summary>
        public Sprite(float width, float height) { size = new Vector2(width, height); }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;

        // The pivot is the bottom-left corner: the bounds start at the position.
        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                Vector2 size = sprite == null ? Vector2.zero : sprite.size;
                return new Bounds { min = transform.position, size = new Vector3(size.x * s.x, size.y * s.y, 0) };
            }
        }
    }

    public class Animator : Component
    {
        public string trigger { get; private set; }
        /// <summary>
        /// Only the name is kept and no state or animation runs, unlike Unity's Animator.
        /// </summary>
        public void SetTrigger(string name) { trigger = name; }
        public void Rebind() { trigger = null; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        private static bool pressed;
        public static Vector3 mousePosition { get; private set; }
        public static Touch[] touches { get; private set; } = new Touch[0];
        public static int touchCount { get { return touches.Length; } }
        /// <summary>
        /// A press lasts one frame, so a held button reads false on the next frame, unlike Unity,
        /// where GetMouseButton stays true while the button is held.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && pressed; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && pressed; }

        /// <summary>The host's touch at a screen pixel, for the next frame: a new touch and the mouse press it makes.</summary>
        public static void tap(float x, float y)
        {
            press(x, y);
            touches = new[] { new Touch { fingerId = 0, position = new Vector2(x, y), phase = TouchPhase.Began } };
        }

        /// <summary>A mouse press at a screen pixel, for the next frame, with no touch: the input of a desktop or the editor.</summary>
        public static void press(float x, float y)
        {
            pressed = true;
            mousePosition = new Vector3(x, y, 0);
        }

        internal static void endFrame()
        {
            pressed = false;
            touches = new Touch[0];
        }
    }
}
