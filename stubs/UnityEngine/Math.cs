// Stand-in for the Unity engine (headless): Vector2, Vector3, Quaternion and Mathf, with the
// members and operators the game uses. Angles are in degrees; Euler angles apply z, then x, then y.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 zero => new Vector2(0f, 0f);

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        public override bool Equals(object other) => other is Vector2 v && x.Equals(v.x) && y.Equals(v.y);
        public override int GetHashCode() => HashCode.Combine(x, y);
        public override string ToString() =>
            string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public Vector3(float x, float y) { this.x = x; this.y = y; z = 0f; }

        public static Vector3 zero => new Vector3(0f, 0f, 0f);
        public static Vector3 one => new Vector3(1f, 1f, 1f);
        public static Vector3 right => new Vector3(1f, 0f, 0f);
        public static Vector3 down => new Vector3(0f, -1f, 0f);

        public float sqrMagnitude => x * x + y * y + z * z;
        public float magnitude => (float)Math.Sqrt((double)x * x + (double)y * y + (double)z * z);

        public Vector3 normalized
        {
            get
            {
                float m = magnitude;
                return m > 1e-5f ? this / m : zero;
            }
        }

        /// <summary>Moves from current towards target by at most maxDistanceDelta.</summary>
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 d = target - current;
            float dist = d.magnitude;
            if (dist <= maxDistanceDelta || dist == 0f) return target;
            return current + d / dist * maxDistanceDelta;
        }

        /// <summary>
        /// Critically damped spring towards target (Game Programming Gems 4, "Critically Damped
        /// Ease-In/Ease-Out Smoothing"); reaches it in about smoothTime seconds of game time.
        /// </summary>
        public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
        {
            return SmoothDamp(current, target, ref currentVelocity, smoothTime, float.PositiveInfinity, Time.deltaTime);
        }

        public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime, float maxSpeed, float deltaTime)
        {
            smoothTime = Math.Max(0.0001f, smoothTime);
            float omega = 2f / smoothTime;
            float xd = omega * deltaTime;
            float exp = 1f / (1f + xd + 0.48f * xd * xd + 0.235f * xd * xd * xd);
            Vector3 change = current - target;
            Vector3 originalTo = target;
            float maxChange = maxSpeed * smoothTime;
            if (change.sqrMagnitude > maxChange * maxChange) change = change.normalized * maxChange;
            target = current - change;
            Vector3 temp = (currentVelocity + change * omega) * deltaTime;
            currentVelocity = (currentVelocity - temp * omega) * exp;
            Vector3 output = target + (change + temp) * exp;
            // Do not overshoot the target.
            Vector3 toOrig = originalTo - current, toOut = output - originalTo;
            if (toOrig.x * toOut.x + toOrig.y * toOut.y + toOrig.z * toOut.z > 0f)
            {
                output = originalTo;
                currentVelocity = deltaTime > 0f ? (output - originalTo) / deltaTime : zero;
            }
            return output;
        }

        public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

        /// <summary>Equal when closer than 1e-5.</summary>
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).sqrMagnitude < 1e-10f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

        public override bool Equals(object other) => other is Vector3 v && x.Equals(v.x) && y.Equals(v.y) && z.Equals(v.z);
        public override int GetHashCode() => HashCode.Combine(x, y, z);
        public override string ToString() =>
            string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
    }

    /// <summary>
    /// A rotation. A quaternion made from Euler angles (Quaternion.Euler, Transform.rotation)
    /// remembers them, so eulerAngles gives back exactly what was set (normalised to [0,360));
    /// other quaternions have their angles computed, with float noise near whole degrees rounded.
    /// </summary>
    public struct Quaternion
    {
        float _x, _y, _z, _w;
        /// <summary>
        /// Unlike Unity, which stores only x, y, z and w and always derives eulerAngles from them,
        /// this stub keeps the angles passed to Euler, so for the same rotation eulerAngles here
        /// can give back angles that Unity would report differently.
        /// </summary>
        Vector3 _euler;
        bool _hasEuler;

        public Quaternion(float x, float y, float z, float w)
        {
            _x = x; _y = y; _z = z; _w = w; _euler = default; _hasEuler = false;
        }

        /// <summary>
        /// These components are read-only here, unlike Unity, whose x, y, z and w are public fields
        /// that can be written.
        /// </summary>
        public float x => _x;
        public float y => _y;
        public float z => _z;
        public float w => _w;

        public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

        internal Quaternion WithEuler(Vector3 euler)
        {
            Quaternion q = this;
            q._euler = euler;
            q._hasEuler = true;
            return q;
        }

        public static Quaternion Euler(Vector3 euler)
        {
            return RawEuler(euler).WithEuler(NormalizeEuler(euler));
        }

        // The quaternion for these angles as given (no normalisation): qy * qx * qz.
        internal static Quaternion RawEuler(Vector3 e)
        {
            double hx = e.x * Math.PI / 360.0, hy = e.y * Math.PI / 360.0, hz = e.z * Math.PI / 360.0;
            double sx = Math.Sin(hx), cx = Math.Cos(hx), sy = Math.Sin(hy), cy = Math.Cos(hy), sz = Math.Sin(hz), cz = Math.Cos(hz);
            // qy*qx = (cy*sx, sy*cx, -sy*sx, cy*cx); then * qz
            double ax = cy * sx, ay = sy * cx, az = -sy * sx, aw = cy * cx;
            return new Quaternion(
                (float)(ax * cz + ay * sz),
                (float)(ay * cz - ax * sz),
                (float)(aw * sz + az * cz),
                (float)(aw * cz - az * sz));
        }

        public Vector3 eulerAngles
        {
            get => _hasEuler ? _euler : ComputeEuler(this);
            set => this = Euler(value);
        }

        static Vector3 ComputeEuler(Quaternion q)
        {
            double x = q._x, y = q._y, z = q._z, w = q._w;
            double n = x * x + y * y + z * z + w * w;
            if (n < 1e-12) return Vector3.zero;
            double s = 2.0 / n;
            // Rotation matrix entries used by the z-x-y decomposition.
            double m00 = 1 - s * (y * y + z * z), m02 = s * (x * z + y * w);
            double m10 = s * (x * y + z * w), m11 = 1 - s * (x * x + z * z), m12 = s * (y * z - x * w);
            double m20 = s * (x * z - y * w), m22 = 1 - s * (x * x + y * y);
            double ex, ey, ez;
            double sinX = Math.Clamp(-m12, -1.0, 1.0);
            ex = Math.Asin(sinX);
            if (Math.Abs(sinX) < 0.9999999)
            {
                ey = Math.Atan2(m02, m22);
                ez = Math.Atan2(m10, m11);
            }
            else
            {
                ey = Math.Atan2(-m20, m00);
                ez = 0;
            }
            const double r = 180.0 / Math.PI;
            return NormalizeEuler(new Vector3((float)(ex * r), (float)(ey * r), (float)(ez * r)));
        }

        internal static Vector3 NormalizeEuler(Vector3 e) =>
            new Vector3(NormalizeAngle(e.x), NormalizeAngle(e.y), NormalizeAngle(e.z));

        /// <summary>To [0,360), rounding float noise near whole degrees.</summary>
        internal static float NormalizeAngle(float a)
        {
            double d = a % 360.0;
            if (d < 0) d += 360.0;
            double r = Math.Round(d);
            if (Math.Abs(d - r) < 1e-4) d = r;
            if (d >= 360.0) d -= 360.0;
            return (float)(d + 0.0);   // never -0
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a._w * b._x + a._x * b._w + a._y * b._z - a._z * b._y,
                a._w * b._y + a._y * b._w + a._z * b._x - a._x * b._z,
                a._w * b._z + a._z * b._w + a._x * b._y - a._y * b._x,
                a._w * b._w - a._x * b._x - a._y * b._y - a._z * b._z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            // v' = v + 2w(u x v) + 2u x (u x v)
            float tx = 2f * (q._y * v.z - q._z * v.y);
            float ty = 2f * (q._z * v.x - q._x * v.z);
            float tz = 2f * (q._x * v.y - q._y * v.x);
            return new Vector3(
                v.x + q._w * tx + (q._y * tz - q._z * ty),
                v.y + q._w * ty + (q._z * tx - q._x * tz),
                v.z + q._w * tz + (q._x * ty - q._y * tx));
        }

        public static Quaternion Inverse(Quaternion q)
        {
            float n = q._x * q._x + q._y * q._y + q._z * q._z + q._w * q._w;
            if (n < 1e-12f) return identity;
            return new Quaternion(-q._x / n, -q._y / n, -q._z / n, q._w / n);
        }

        public static float Dot(Quaternion a, Quaternion b) => a._x * b._x + a._y * b._y + a._z * b._z + a._w * b._w;

        /// <summary>Spherical interpolation along the shorter arc, t clamped to 0..1.</summary>
        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            t = Mathf.Clamp01(t);
            if (t <= 0f) return a;
            if (t >= 1f) return b;
            double dot = Dot(a, b);
            double bx = b._x, by = b._y, bz = b._z, bw = b._w;
            if (dot < 0) { dot = -dot; bx = -bx; by = -by; bz = -bz; bw = -bw; }
            double wa, wb;
            if (dot > 0.9995)
            {
                wa = 1 - t; wb = t;
            }
            else
            {
                double th = Math.Acos(dot), sn = Math.Sin(th);
                wa = Math.Sin((1 - t) * th) / sn;
                wb = Math.Sin(t * th) / sn;
            }
            double rx = wa * a._x + wb * bx, ry = wa * a._y + wb * by, rz = wa * a._z + wb * bz, rw = wa * a._w + wb * bw;
            double len = Math.Sqrt(rx * rx + ry * ry + rz * rz + rw * rw);
            return new Quaternion((float)(rx / len), (float)(ry / len), (float)(rz / len), (float)(rw / len));
        }

        public override string ToString() =>
            string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1}, {3:F1})", _x, _y, _z, _w);
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
        public static float Clamp01(float value) => Clamp(value, 0f, 1f);
        public static int Abs(int value) => Math.Abs(value);
    }
}
