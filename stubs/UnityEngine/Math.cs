// Stand-in for the Unity engine (not the engine's code): vectors, rotations and numbers as the engine
// defines them, handing the quaternion and vector work on to System.Numerics.
using System;
using System.Globalization;
using Numerics = System.Numerics;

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

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 up => new Vector3(0, 1, 0);

        internal Numerics.Vector3 ToNumerics() => new Numerics.Vector3(x, y, z);
        internal static Vector3 From(Numerics.Vector3 value) => new Vector3(value.X, value.Y, value.Z);

        public static float Distance(Vector3 a, Vector3 b) => Numerics.Vector3.Distance(a.ToNumerics(), b.ToNumerics());

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return From(Numerics.Vector3.Lerp(a.ToNumerics(), b.ToNumerics(), Math.Clamp(t, 0f, 1f)));
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => From(a.ToNumerics() + b.ToNumerics());
        public static Vector3 operator -(Vector3 a, Vector3 b) => From(a.ToNumerics() - b.ToNumerics());
        public static bool operator ==(Vector3 a, Vector3 b) => Distance(a, b) < 1e-5f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object other) => other is Vector3 vector && this == vector;
        public override int GetHashCode() => ToNumerics().GetHashCode();

        /// <summary>
        /// This stub prints up to four decimals with trailing zeros dropped, whereas Unity's
        /// Vector3.ToString prints a fixed number of decimals.
        /// </summary>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.####}, {1:0.####}, {2:0.####})", x, y, z);
        }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        internal Numerics.Quaternion ToNumerics() => new Numerics.Quaternion(x, y, z, w);
        internal static Quaternion From(Numerics.Quaternion value) => new Quaternion(value.X, value.Y, value.Z, value.W);

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            return From(Numerics.Quaternion.CreateFromAxisAngle(Numerics.Vector3.Normalize(axis.ToNumerics()), angle * Mathf.Deg2Rad));
        }

        /// <summary>
        /// Degrees, turning about Z, then X, then Y.
        /// </summary>
        public static Quaternion Euler(Vector3 euler)
        {
            return AngleAxis(euler.y, Vector3.up) * AngleAxis(euler.x, new Vector3(1, 0, 0)) * AngleAxis(euler.z, new Vector3(0, 0, 1));
        }

        /// <summary>
        /// The angles that Euler turns back into this rotation, each in 0 to 360.
        /// </summary>
        public Vector3 eulerAngles
        {
            get
            {
                float ft_X = MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1f, 1f));
                float ft_Y = MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
                float ft_Z = MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
                return new Vector3(Degrees(ft_X), Degrees(ft_Y), Degrees(ft_Z));
            }
        }

        private static float Degrees(float radians)
        {
            return (radians * Mathf.Rad2Deg + 360) % 360;
        }

        public static float Angle(Quaternion a, Quaternion b)
        {
            float ft_Dot = Math.Min(Math.Abs(Numerics.Quaternion.Dot(a.ToNumerics(), b.ToNumerics())), 1f);
            return ft_Dot > 1 - 1e-6f ? 0 : 2 * MathF.Acos(ft_Dot) * Mathf.Rad2Deg;
        }

        /// <summary>
        /// Turns at most maxDegreesDelta towards to, and lands exactly on it.
        /// </summary>
        public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta)
        {
            float ft_Angle = Angle(from, to);
            if (ft_Angle <= maxDegreesDelta)
            {
                return to;
            }
            return From(Numerics.Quaternion.Slerp(from.ToNumerics(), to.ToNumerics(), maxDegreesDelta / ft_Angle));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => From(a.ToNumerics() * b.ToNumerics());
        public static Vector3 operator *(Quaternion rotation, Vector3 point) => Vector3.From(Numerics.Vector3.Transform(point.ToNumerics(), rotation.ToNumerics()));
        public static bool operator ==(Quaternion a, Quaternion b) => Numerics.Quaternion.Dot(a.ToNumerics(), b.ToNumerics()) > 1 - 1e-6f;
        public static bool operator !=(Quaternion a, Quaternion b) => !(a == b);
        public override bool Equals(object other) => other is Quaternion rotation && this == rotation;
        public override int GetHashCode() => ToNumerics().GetHashCode();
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
    }

    public static class Mathf
    {
        public const float Deg2Rad = MathF.PI / 180f;
        public const float Rad2Deg = 180f / MathF.PI;

        public static int FloorToInt(float f) => (int)Math.Floor(f);
    }

    public static class Random
    {
        private static readonly System.Random Generator = new System.Random();

        /// <summary>
        /// From min up to, not including, max.
        /// </summary>
        public static int Range(int min, int max) => Generator.Next(min, max);
    }
}
