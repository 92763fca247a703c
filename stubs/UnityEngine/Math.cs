// Stand-in for the game engine: the value types and maths that the scripts use.
namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z = 0f)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
        public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
        public static Vector3 down { get { return new Vector3(0f, -1f, 0f); } }
        public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }

        public static Vector3 operator *(Vector3 v, float f)
        {
            return new Vector3(v.x * f, v.y * f, v.z * f);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }
    }

    public struct Bounds
    {
        public Vector3 center;
        public Vector3 size;
        public Vector3 extents { get { return size * 0.5f; } }
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public bool Contains(Vector2 point)
        {
            return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
        }

        public bool Overlaps(Rect other)
        {
            return other.x < x + width && x < other.x + other.width && other.y < y + height && y < other.y + other.height;
        }

        public override string ToString()
        {
            return "(" + (int)x + ", " + (int)y + ", " + (int)width + ", " + (int)height + ")";
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Mathf
    {
        public static float Abs(float f) { return System.Math.Abs(f); }
        public static int Max(int a, int b) { return System.Math.Max(a, b); }
        public static int Min(int a, int b) { return System.Math.Min(a, b); }
    }

    public static class Random
    {
        static readonly System.Random s_Random = new System.Random();

        public static float Range(float min, float max)
        {
            return min + (float)s_Random.NextDouble() * (max - min);
        }
    }
}
