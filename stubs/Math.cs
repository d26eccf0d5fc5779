// Stand-in for the Unity engine's math types, computed with System.Numerics. Angles are in degrees,
// and Euler rotations turn about z, then x, then y, as the engine's do.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    public static class Mathf
    {
        /// <summary>Steps from angle a toward angle b by the fraction t of the shorter way round.</summary>
        public static float LerpAngle(float a, float b, float t)
        {
            float delta = Wrap(b - a);
            return a + (delta > 180 ? delta - 360 : delta) * Math.Clamp(t, 0, 1);
        }

        /// <summary>The same angle in 0..360.</summary>
        internal static float Wrap(float angle) => (angle % 360 + 360) % 360;
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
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

        /// <summary>
        /// Only vector-times-float scaling is defined in this stub, whereas Unity also accepts the
        /// float first and offers division.
        /// </summary>
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);

        public static float Distance(Vector3 a, Vector3 b) => (a - b).Numeric.Length();

        internal N.Vector3 Numeric => new N.Vector3(x, y, z);
    }

    public struct Quaternion
    {
        const float Degrees = 180 / MathF.PI;
        N.Quaternion value;

        Quaternion(N.Quaternion value) => this.value = value;

        public static Quaternion identity => new Quaternion(N.Quaternion.Identity);

        public static Quaternion Euler(float x, float y, float z) =>
            new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y / Degrees, x / Degrees, z / Degrees));

        /// <summary>The rotation whose forward (z) axis points along forward, with no roll.</summary>
        public static Quaternion LookRotation(Vector3 forward) =>
            Euler(-MathF.Atan2(forward.y, MathF.Sqrt(forward.x * forward.x + forward.z * forward.z)) * Degrees,
                  MathF.Atan2(forward.x, forward.z) * Degrees, 0);

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) =>
            new Quaternion(N.Quaternion.Slerp(a.value, b.value, Math.Clamp(t, 0, 1)));

        internal static Quaternion Inverse(Quaternion rotation) => new Quaternion(N.Quaternion.Inverse(rotation.value));

        /// <summary>The rotation b, then a.</summary>
        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.value * b.value);

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            N.Vector3 v = N.Vector3.Transform(point.Numeric, rotation.value);
            return new Vector3(v.X, v.Y, v.Z);
        }

        /// <summary>The Euler angles of the rotation, each in 0..360.</summary>
        internal Vector3 eulerAngles
        {
            get
            {
                N.Quaternion q = value;
                float x = MathF.Asin(Math.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1, 1));
                float y = MathF.Atan2(2 * (q.X * q.Z + q.W * q.Y), 1 - 2 * (q.X * q.X + q.Y * q.Y));
                float z = MathF.Atan2(2 * (q.X * q.Y + q.W * q.Z), 1 - 2 * (q.X * q.X + q.Z * q.Z));
                return new Vector3(Mathf.Wrap(x * Degrees), Mathf.Wrap(y * Degrees), Mathf.Wrap(z * Degrees));
            }
        }
    }

    public struct Matrix4x4
    {
        /// <summary>
        /// This stub keeps only the vector given to Scale, unlike Unity's Matrix4x4, which stores
        /// sixteen elements and can transform points and multiply with other matrices.
        /// </summary>
        internal Vector3 scale;

        public static Matrix4x4 Scale(Vector3 vector) => new Matrix4x4 { scale = vector };
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }
}
