// Stand-in for UrhoSharp (Urho): the math types of the 3D engine. They do real math; Urho's
// left-handed axes are kept (X right, Y up, Z forward), angles are in degrees.
using System;

namespace Urho
{
    /// <summary>Degree and radian conversion.</summary>
    public static class MathHelper
    {
        public static float DegreesToRadians(float degrees) => degrees * (float)Math.PI / 180f;
    }

    /// <summary>A two-dimensional vector.</summary>
    public struct Vector2 : IEquatable<Vector2>
    {
        public float X;
        public float Y;

        public Vector2(float x, float y)
        {
            X = x;
            Y = y;
        }

        public bool Equals(Vector2 other) => X == other.X && Y == other.Y;
        public override bool Equals(object obj) => obj is Vector2 v && Equals(v);
        public override int GetHashCode() => HashCode.Combine(X, Y);
        public override string ToString() => FormattableString.Invariant($"({X}, {Y})");
    }

    /// <summary>A two-dimensional integer vector, e.g. a screen position.</summary>
    public struct IntVector2 : IEquatable<IntVector2>
    {
        public int X;
        public int Y;

        public IntVector2(int x, int y)
        {
            X = x;
            Y = y;
        }

        public bool Equals(IntVector2 other) => X == other.X && Y == other.Y;
        public override bool Equals(object obj) => obj is IntVector2 v && Equals(v);
        public override int GetHashCode() => HashCode.Combine(X, Y);
        public override string ToString() => FormattableString.Invariant($"({X}, {Y})");
    }

    /// <summary>A three-dimensional vector.</summary>
    public struct Vector3 : IEquatable<Vector3>
    {
        public float X;
        public float Y;
        public float Z;

        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static readonly Vector3 Zero = new Vector3(0, 0, 0);
        public static readonly Vector3 UnitY = new Vector3(0, 1, 0);
        public static readonly Vector3 UnitZ = new Vector3(0, 0, 1);
        public static readonly Vector3 Up = UnitY;
        public static readonly Vector3 Forward = UnitZ;

        public float LengthSquared => X * X + Y * Y + Z * Z;

        public float Length => (float)Math.Sqrt(LengthSquared);

        /// <summary>The vector scaled to length 1; the zero vector stays zero.</summary>
        public Vector3 Normalized
        {
            get
            {
                var length = Length;
                return length > 0 ? this / length : this;
            }
        }

        public static Vector3 Cross(Vector3 a, Vector3 b)
            => new Vector3(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Vector3 operator *(Vector3 a, float s) => new Vector3(a.X * s, a.Y * s, a.Z * s);
        public static Vector3 operator /(Vector3 a, float s) => new Vector3(a.X / s, a.Y / s, a.Z / s);

        public bool Equals(Vector3 other) => X == other.X && Y == other.Y && Z == other.Z;
        public override bool Equals(object obj) => obj is Vector3 v && Equals(v);
        public override int GetHashCode() => HashCode.Combine(X, Y, Z);
        public override string ToString() => FormattableString.Invariant($"({X}, {Y}, {Z})");
    }

    /// <summary>A rotation.</summary>
    public struct Quaternion : IEquatable<Quaternion>
    {
        public float W;
        public float X;
        public float Y;
        public float Z;

        public static readonly Quaternion Identity = new Quaternion(1, 0, 0, 0, true);

        /// <summary>
        /// The stub has only this private constructor, so other code can build quaternions only
        /// from Identity, FromLookRotation and products of these. UrhoSharp's Quaternion has public
        /// constructors.
        /// </summary>
        private Quaternion(float w, float x, float y, float z, bool raw)
        {
            W = w;
            X = x;
            Y = y;
            Z = z;
        }

        public Quaternion Inverse
        {
            get
            {
                var n = W * W + X * X + Y * Y + Z * Z;
                return n > 0 ? new Quaternion(W / n, -X / n, -Y / n, -Z / n, true) : Identity;
            }
        }

        public Quaternion Normalized
        {
            get
            {
                var n = (float)Math.Sqrt(W * W + X * X + Y * Y + Z * Z);
                return n > 0 ? new Quaternion(W / n, X / n, Y / n, Z / n, true) : Identity;
            }
        }

        /// <summary>Rotation that turns the forward axis (Z) to <paramref name="direction"/>, keeping <paramref name="up"/> up.</summary>
        public static Quaternion FromLookRotation(Vector3 direction, Vector3 up)
        {
            var forward = direction.Normalized;
            var right = Vector3.Cross(up, forward);
            if (right.LengthSquared < 1e-12f)
            {
                // Looking along the up axis: any right axis perpendicular to it serves.
                right = Vector3.Cross(Math.Abs(forward.Y) < 0.99f ? Vector3.UnitY : Vector3.UnitZ, forward);
            }
            right = right.Normalized;
            var realUp = Vector3.Cross(forward, right);

            // Columns of the rotation matrix are right, up and forward.
            float m00 = right.X, m01 = realUp.X, m02 = forward.X;
            float m10 = right.Y, m11 = realUp.Y, m12 = forward.Y;
            float m20 = right.Z, m21 = realUp.Z, m22 = forward.Z;
            var trace = m00 + m11 + m22;
            Quaternion q;
            if (trace > 0)
            {
                var s = 0.5f / (float)Math.Sqrt(trace + 1);
                q = new Quaternion(0.25f / s, (m21 - m12) * s, (m02 - m20) * s, (m10 - m01) * s, true);
            }
            else if (m00 > m11 && m00 > m22)
            {
                var s = 2 * (float)Math.Sqrt(1 + m00 - m11 - m22);
                q = new Quaternion((m21 - m12) / s, 0.25f * s, (m01 + m10) / s, (m02 + m20) / s, true);
            }
            else if (m11 > m22)
            {
                var s = 2 * (float)Math.Sqrt(1 + m11 - m00 - m22);
                q = new Quaternion((m02 - m20) / s, (m01 + m10) / s, 0.25f * s, (m12 + m21) / s, true);
            }
            else
            {
                var s = 2 * (float)Math.Sqrt(1 + m22 - m00 - m11);
                q = new Quaternion((m10 - m01) / s, (m02 + m20) / s, (m12 + m21) / s, 0.25f * s, true);
            }
            return q.Normalized;
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
            => new Quaternion(
                a.W * b.W - a.X * b.X - a.Y * b.Y - a.Z * b.Z,
                a.W * b.X + a.X * b.W + a.Y * b.Z - a.Z * b.Y,
                a.W * b.Y - a.X * b.Z + a.Y * b.W + a.Z * b.X,
                a.W * b.Z + a.X * b.Y - a.Y * b.X + a.Z * b.W,
                true);

        /// <summary>Rotates a vector.</summary>
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var u = new Vector3(q.X, q.Y, q.Z);
            var t = Vector3.Cross(u, v) * 2;
            return v + t * q.W + Vector3.Cross(u, t);
        }

        public bool Equals(Quaternion other) => W == other.W && X == other.X && Y == other.Y && Z == other.Z;
        public override bool Equals(object obj) => obj is Quaternion q && Equals(q);
        public override int GetHashCode() => HashCode.Combine(W, X, Y, Z);
        public override string ToString() => FormattableString.Invariant($"({W}, {X}, {Y}, {Z})");
    }

    /// <summary>An RGBA colour with components from 0 to 1.</summary>
    public struct Color : IEquatable<Color>
    {
        public float R;
        public float G;
        public float B;
        public float A;

        public Color(float r, float g, float b, float a = 1f)
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }

        public bool Equals(Color other) => R == other.R && G == other.G && B == other.B && A == other.A;
        public override bool Equals(object obj) => obj is Color c && Equals(c);
        public override int GetHashCode() => HashCode.Combine(R, G, B, A);
        public override string ToString() => FormattableString.Invariant($"({R}, {G}, {B}, {A})");
    }

    /// <summary>An axis-aligned box; <see cref="Defined"/> is false for the empty box.</summary>
    public struct BoundingBox
    {
        public Vector3 Min;
        public Vector3 Max;
        public bool Defined;

        public Vector3 Center => (Min + Max) * 0.5f;

        public Vector3 Size => Max - Min;

        /// <summary>Grows the box to hold the point.</summary>
        public void Merge(Vector3 point)
        {
            if (!Defined)
            {
                Min = Max = point;
                Defined = true;
                return;
            }
            Min = new Vector3(Math.Min(Min.X, point.X), Math.Min(Min.Y, point.Y), Math.Min(Min.Z, point.Z));
            Max = new Vector3(Math.Max(Max.X, point.X), Math.Max(Max.Y, point.Y), Math.Max(Max.Z, point.Z));
        }

        public override string ToString() => Defined ? $"[{Min} - {Max}]" : "[undefined]";
    }

    /// <summary>A half-line from <see cref="Origin"/> along the unit vector <see cref="Direction"/>.</summary>
    public struct Ray
    {
        public Vector3 Origin;
        public Vector3 Direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            Origin = origin;
            Direction = direction.Normalized;
        }

        /// <summary>Distance to the box along the ray (0 when starting inside), or infinity when the ray misses it.</summary>
        public float HitDistance(BoundingBox box)
        {
            if (!box.Defined)
            {
                return float.PositiveInfinity;
            }
            float near = 0, far = float.PositiveInfinity;
            float[] o = { Origin.X, Origin.Y, Origin.Z }, d = { Direction.X, Direction.Y, Direction.Z };
            float[] min = { box.Min.X, box.Min.Y, box.Min.Z }, max = { box.Max.X, box.Max.Y, box.Max.Z };
            for (var i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-9f)
                {
                    if (o[i] < min[i] || o[i] > max[i])
                    {
                        return float.PositiveInfinity;
                    }
                    continue;
                }
                var t1 = (min[i] - o[i]) / d[i];
                var t2 = (max[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
                if (near > far)
                {
                    return float.PositiveInfinity;
                }
            }
            return near;
        }
    }
}
