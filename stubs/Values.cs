// Stand-in for the game engine's value types (UnityEngine): only the members that the game calls.
using System.Globalization;

namespace UnityEngine {
    public struct Vector2 {
        public float x, y;

        public Vector2(float x, float y) {
            this.x = x;
            this.y = y;
        }

        public override string ToString() {
            return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y);
        }
    }

    public struct Vector3 {
        public float x, y, z;

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public Vector3(float x, float y) : this(x, y, 0) {
        }

        public float magnitude { get { return Mathf.Sqrt(x * x + y * y + z * z); } }

        public void Normalize() {
            float m = magnitude;
            this = m > 1e-5f ? this * (1 / m) : zero;
        }

        public static Vector3 Cross(Vector3 a, Vector3 b) {
            return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }

        public static float Dot(Vector3 a, Vector3 b) {
            return a.x * b.x + a.y * b.y + a.z * b.z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public override string ToString() {
            return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
        }
    }

    public struct Quaternion {
        public float x, y, z, w;

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        public Quaternion(float x, float y, float z, float w) {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        // Rotates v: v + 2w(q x v) + 2q x (q x v), with q the vector part.
        public static Vector3 operator *(Quaternion r, Vector3 v) {
            Vector3 q = new Vector3(r.x, r.y, r.z);
            Vector3 t = Vector3.Cross(q, v) * 2;
            return v + t * r.w + Vector3.Cross(q, t);
        }
    }

    public struct Rect {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public bool Contains(Vector2 point) {
            return x <= point.x && point.x < x + width && y <= point.y && point.y < y + height;
        }

        public override string ToString() {
            return string.Format(CultureInfo.InvariantCulture, "(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", x, y, width, height);
        }
    }

    public struct Color {
        public float r, g, b, a;

        public static Color white { get { return new Color(1, 1, 1); } }

        public Color(float r, float g, float b) {
            this.r = r;
            this.g = g;
            this.b = b;
            a = 1;
        }
    }

    // The GUI needs only scale and translation, so only those entries are kept.
    public struct Matrix4x4 {
        public float m00, m11, m03, m13;

        public static Matrix4x4 identity { get { return Scale(Vector3.one); } }

        public static Matrix4x4 Scale(Vector3 v) {
            Matrix4x4 m = new Matrix4x4();
            m.m00 = v.x;
            m.m11 = v.y;
            return m;
        }
    }

    public static class Mathf {
        public const float PI = (float)System.Math.PI;
        public static float Abs(float f) { return System.Math.Abs(f); }
        public static float Sign(float f) { return f >= 0 ? 1 : -1; }
        public static float Min(float a, float b) { return a < b ? a : b; }
        public static float Max(float a, float b) { return a > b ? a : b; }
        public static int Min(int a, int b) { return a < b ? a : b; }
        public static int Max(int a, int b) { return a > b ? a : b; }
        public static float Clamp(float value, float min, float max) { return Max(min, Min(max, value)); }
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp(t, 0, 1); }
        public static float Sin(float f) { return (float)System.Math.Sin(f); }
        public static float Cos(float f) { return (float)System.Math.Cos(f); }
        public static float Acos(float f) { return (float)System.Math.Acos(f); }
        public static float Sqrt(float f) { return (float)System.Math.Sqrt(f); }
    }

    public static class Random {
        static System.Random random = new System.Random();

        // The maximum is exclusive, as for the engine's int overload.
        public static int Range(int min, int max) {
            return min < max ? random.Next(min, max) : min;
        }
    }
}
