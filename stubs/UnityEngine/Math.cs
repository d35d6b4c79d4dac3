// Stand-in for the Unity engine: vectors, quaternions (handed on to System.Numerics), Mathf, Rect, Random.
// Only the members the game's scripts call.
using System;
using N = System.Numerics;

namespace UnityEngine {
    public struct Vector2 {
        public float x, y;

        public Vector2(float x, float y) {
            this.x = x;
            this.y = y;
        }

        public float magnitude {
            get { return MathF.Sqrt(x * x + y * y); }
        }

        public void Normalize() {
            float m = magnitude;
            this = m > 1e-5f ? this * (1 / m) : new Vector2();
        }

        public static Vector2 operator -(Vector2 a, Vector2 b) {
            return new Vector2(a.x - b.x, a.y - b.y);
        }

        public static Vector2 operator *(Vector2 a, float d) {
            return new Vector2(a.x * d, a.y * d);
        }

        public static implicit operator Vector2(Vector3 v) {
            return new Vector2(v.x, v.y);
        }

        public static implicit operator Vector3(Vector2 v) {
            return new Vector3(v.x, v.y, 0);
        }
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 right { get { return new Vector3(1, 0, 0); } }

        public float magnitude {
            get { return MathF.Sqrt(x * x + y * y + z * z); }
        }

        public Vector3 normalized {
            get { return magnitude > 1e-5f ? this / magnitude : zero; }
        }

        public void Normalize() {
            this = normalized;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b) {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d) {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public static Vector3 operator /(Vector3 a, float d) {
            return new Vector3(a.x / d, a.y / d, a.z / d);
        }

        public static float Dot(Vector3 a, Vector3 b) {
            return a.x * b.x + a.y * b.y + a.z * b.z;
        }

        public static Vector3 Cross(Vector3 a, Vector3 b) {
            return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
            return a + (b - a) * Mathf.Clamp01(t);
        }

        // Turns a toward b as directions and eases the length between them.
        public static Vector3 Slerp(Vector3 a, Vector3 b, float t) {
            t = Mathf.Clamp01(t);
            Vector3 from = a.normalized, to = b.normalized;
            float angle = MathF.Acos(Math.Clamp(Dot(from, to), -1, 1));
            Vector3 side = (to - from * Dot(from, to)).normalized;
            if (side.magnitude == 0) return Lerp(a, b, t);
            return (from * MathF.Cos(angle * t) + side * MathF.Sin(angle * t)) * (a.magnitude + (b.magnitude - a.magnitude) * t);
        }
    }

    // Unity's rotation order: z, then x, then y; the same as System.Numerics' roll, pitch, yaw.
    public struct Quaternion {
        N.Quaternion q;

        Quaternion(N.Quaternion q) {
            this.q = q;
        }

        public static Quaternion identity {
            get { return new Quaternion(N.Quaternion.Identity); }
        }

        public static Quaternion Euler(float x, float y, float z) {
            return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));
        }

        public static Quaternion Euler(Vector3 angles) {
            return Euler(angles.x, angles.y, angles.z);
        }

        /// <summary>
        /// Internal here, so only the stubs can call it, while Unity's Quaternion.AngleAxis is
        /// public.
        /// </summary>
        internal static Quaternion AngleAxis(float angle, Vector3 axis) {
            Vector3 a = axis.normalized;
            return new Quaternion(N.Quaternion.CreateFromAxisAngle(new N.Vector3(a.x, a.y, a.z), angle * Mathf.Deg2Rad));
        }

        /// <summary>
        /// Internal here too, while Unity's Quaternion.Inverse is public.
        /// </summary>
        internal static Quaternion Inverse(Quaternion r) {
            return new Quaternion(N.Quaternion.Inverse(r.q));
        }

        public static Quaternion LookRotation(Vector3 forward, Vector3 up) {
            Vector3 z = forward.normalized, x = Vector3.Cross(up, z).normalized, y = Vector3.Cross(z, x);
            return new Quaternion(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(x.x, x.y, x.z, 0, y.x, y.y, y.z, 0, z.x, z.y, z.z, 0, 0, 0, 0, 1)));
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) {
            return new Quaternion(N.Quaternion.Slerp(a.q, b.q, Mathf.Clamp01(t)));
        }

        public Vector3 eulerAngles {
            get {
                Vector3 f = this * Vector3.forward, r = this * Vector3.right, u = this * Vector3.up;
                return new Vector3(Degrees(MathF.Asin(Math.Clamp(-f.y, -1, 1))), Degrees(MathF.Atan2(f.x, f.z)), Degrees(MathF.Atan2(r.y, u.y)));
            }
        }

        static float Degrees(float radians) {
            return (radians * Mathf.Rad2Deg % 360 + 360) % 360;
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) {
            return new Quaternion(a.q * b.q);
        }

        public static Vector3 operator *(Quaternion r, Vector3 v) {
            N.Vector3 n = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), r.q);
            return new Vector3(n.X, n.Y, n.Z);
        }
    }

    public static class Mathf {
        public const float PI = MathF.PI;
        public const float Deg2Rad = PI / 180, Rad2Deg = 180 / PI;

        public static float Min(float a, float b) { return Math.Min(a, b); }
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Pow(float f, float p) { return MathF.Pow(f, p); }
        public static float Asin(float f) { return MathF.Asin(f); }
        public static float Clamp(float value, float min, float max) { return Math.Clamp(value, min, max); }
        /// <summary>
        /// Internal in this stub, while Unity's Mathf.Clamp01 is public.
        /// </summary>
        internal static float Clamp01(float value) { return Math.Clamp(value, 0, 1); }
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }

        public static float LerpAngle(float a, float b, float t) {
            float delta = ((b - a) % 360 + 360) % 360;
            if (delta > 180) delta -= 360;
            return a + delta * Clamp01(t);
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
    }

    public static class Random {
        static System.Random random = new System.Random();

        // The maximum is excluded.
        public static int Range(int min, int max) {
            return random.Next(min, max);
        }
    }
}
