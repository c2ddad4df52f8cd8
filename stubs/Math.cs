// Stand-in for the Unity 4 engine's math types, written from the calls of the scripts under src/; not Unity's code.
// Rotations are handed on to System.Numerics, with Unity's convention that a rotation turns +z onto its forward.
using System;
using Numerics = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Mathf.Lerp(0, 1, t);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public override string ToString() { return "(" + x.ToString("0.0") + ", " + y.ToString("0.0") + ", " + z.ToString("0.0") + ")"; }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        private Quaternion(Numerics.Quaternion q) { x = q.X; y = q.Y; z = q.Z; w = q.W; }

        private Numerics.Quaternion numeric { get { return new Numerics.Quaternion(x, y, z, w); } }

        public static Quaternion identity { get { return new Quaternion(Numerics.Quaternion.Identity); } }

        public static Quaternion LookRotation(Vector3 forward)
        {
            var world = Numerics.Matrix4x4.CreateWorld(Numerics.Vector3.Zero, new Numerics.Vector3(-forward.x, -forward.y, -forward.z), Numerics.Vector3.UnitY);
            return new Quaternion(Numerics.Quaternion.CreateFromRotationMatrix(world));
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            return new Quaternion(Numerics.Quaternion.Slerp(a.numeric, b.numeric, Mathf.Lerp(0, 1, t)));
        }

        internal static Quaternion Random(System.Random generator)
        {
            var q = new Numerics.Quaternion((float)generator.NextDouble() - 0.5f, (float)generator.NextDouble() - 0.5f, (float)generator.NextDouble() - 0.5f, (float)generator.NextDouble() - 0.5f);
            return new Quaternion(Numerics.Quaternion.Normalize(q));
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color red { get { return new Color(1, 0, 0); } }
        public static Color green { get { return new Color(0, 1, 0); } }
        public static Color blue { get { return new Color(0, 0, 1); } }
        public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
        public static Color white { get { return new Color(1, 1, 1); } }

        public override string ToString() { return "RGBA(" + r.ToString("0.000") + ", " + g.ToString("0.000") + ", " + b.ToString("0.000") + ", " + a.ToString("0.000") + ")"; }
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }
        public static int Abs(int value) { return Math.Abs(value); }
        /// <summary>
        /// A negative t gives a negative result here. Unity wraps t first, so PingPong(-1, 2) is 1
        /// there and -1 here.
        /// </summary>
        public static float PingPong(float t, float length) { return length - Math.Abs(t % (2 * length) - length); }
        public static float Round(float f) { return (float)Math.Round(f); }
        public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
    }

    public static class Random
    {
        /// <summary>
        /// The same seed gives different numbers here than in Unity.
        /// </summary>
        private static System.Random generator = new System.Random();

        /// <summary>
        /// This property can only be written here; Unity's seed can also be read.
        /// </summary>
        public static int seed { set { generator = new System.Random(value); } }
        public static Quaternion rotation { get { return Quaternion.Random(generator); } }

        // max is never returned; when max is not above min, min is.
        public static int Range(int min, int max) { return max > min ? generator.Next(min, max) : min; }
    }
}
