// Stand-in for UnityEngine, the game's engine: plain objects and values, no rotation maths.
namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Here any non-null object is true; Unity also treats destroyed objects as false.
        /// </summary>
        public static implicit operator bool(Object o) => !(o is null);
    }

    public class Component : Object { public GameObject gameObject = new GameObject(); }
    public class MonoBehaviour : Component { }
    public class GameObject : Object { public Transform transform = new Transform(); }
    public class Transform { public Quaternion localRotation; }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3 { public float x, y, z; }

    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3 { x = x, y = y, z = z } };
    }

    public struct Color
    {
        public static Color white, yellow, red;
        public Color(float r, float g, float b) { }
    }
}
