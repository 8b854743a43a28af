// A stand-in for the Unity engine (not the engine): vectors, rotations, random numbers and the device input.
using N = System.Numerics;

namespace UnityEngine
{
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

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);

        public void Set(float newX, float newY, float newZ)
        {
            x = newX;
            y = newY;
            z = newZ;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;

        internal N.Vector3 Num => new N.Vector3(x, y, z);
        internal static Vector3 From(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);

        // Directions turn on the great circle between them and lengths move linearly; t is clamped to 0..1.
        public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
        {
            t = System.Math.Clamp(t, 0f, 1f);
            float la = a.Num.Length();
            float lb = b.Num.Length();
            if (la == 0 || lb == 0)
            {
                return From(N.Vector3.Lerp(a.Num, b.Num, t));
            }
            N.Vector3 da = a.Num / la;
            N.Vector3 db = b.Num / lb;
            float angle = System.MathF.Acos(System.Math.Clamp(N.Vector3.Dot(da, db), -1f, 1f));
            float sin = System.MathF.Sin(angle);
            N.Vector3 dir = sin < 1e-6f
                ? N.Vector3.Normalize(N.Vector3.Lerp(da, db, t))
                : (System.MathF.Sin((1 - t) * angle) * da + System.MathF.Sin(t * angle) * db) / sin;
            return From(dir * (la + (lb - la) * t));
        }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        private Quaternion(N.Quaternion q)
        {
            x = q.X;
            y = q.Y;
            z = q.Z;
            w = q.W;
        }

        public static Quaternion identity => new Quaternion(N.Quaternion.Identity);

        // The rotation that turns +z to forward with +y kept up, in the engine's left-handed axes.
        public static Quaternion LookRotation(Vector3 forward)
        {
            // A zero forward gives identity with no message. Unity also returns identity but logs
            // a message.
            if (forward.Num.LengthSquared() == 0)
            {
                return identity;
            }
            N.Vector3 f = N.Vector3.Normalize(forward.Num);
            N.Vector3 r = N.Vector3.Normalize(N.Vector3.Cross(N.Vector3.UnitY, f));
            N.Vector3 u = N.Vector3.Cross(f, r);
            return new Quaternion(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(
                r.X, r.Y, r.Z, 0,
                u.X, u.Y, u.Z, 0,
                f.X, f.Y, f.Z, 0,
                0, 0, 0, 1)));
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            N.Quaternion q = N.Quaternion.Slerp(new N.Quaternion(a.x, a.y, a.z, a.w), new N.Quaternion(b.x, b.y, b.z, b.w), System.Math.Clamp(t, 0f, 1f));
            return new Quaternion(N.Quaternion.Normalize(q));
        }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        // max is exclusive.
        public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
    }

    public static class Input
    {
        // Stands for the device's accelerometer: the host or a test sets it.
        public static Vector3 acceleration { get; set; }
    }
}
