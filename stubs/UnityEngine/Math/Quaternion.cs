// Stand-in for the Unity engine (not available here): Quaternion struct (Unity's left-handed, Z-X-Y Euler convention).
using System;

namespace UnityEngine
{
    /// <summary>
    /// Unity's Quaternion also has LookRotation, Lerp, Angle, FromToRotation, an equality operator
    /// and more; only these members are here.
    /// </summary>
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

        public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

        public static Quaternion Euler(float x, float y, float z)
        {
            double hx = x * (Math.PI / 360.0);
            double hy = y * (Math.PI / 360.0);
            double hz = z * (Math.PI / 360.0);
            double sx = Math.Sin(hx), cx = Math.Cos(hx);
            double sy = Math.Sin(hy), cy = Math.Cos(hy);
            double sz = Math.Sin(hz), cz = Math.Cos(hz);
            return new Quaternion(
                (float)(cy * sx * cz + sy * cx * sz),
                (float)(sy * cx * cz - cy * sx * sz),
                (float)(cy * cx * sz - sy * sx * cz),
                (float)(cy * cx * cz + sy * sx * sz));
        }

        public Vector3 eulerAngles
        {
            get
            {
                double qx = x, qy = y, qz = z, qw = w;
                double n = qx * qx + qy * qy + qz * qz + qw * qw;
                double s = n > 0.0 ? 2.0 / n : 0.0;
                double m00 = 1.0 - s * (qy * qy + qz * qz);
                double m01 = s * (qx * qy - qw * qz);
                double m02 = s * (qx * qz + qw * qy);
                double m10 = s * (qx * qy + qw * qz);
                double m11 = 1.0 - s * (qx * qx + qz * qz);
                double m12 = s * (qy * qz - qw * qx);
                double m22 = 1.0 - s * (qx * qx + qy * qy);
                double cosX = Math.Sqrt(m02 * m02 + m22 * m22);
                double ex, ey, ez;
                if (cosX > 5e-4)
                {
                    ex = Math.Atan2(-m12, cosX);
                    ey = Math.Atan2(m02, m22);
                    ez = Math.Atan2(m10, m11);
                }
                else if (-m12 > 0.0)
                {
                    ex = Math.PI * 0.5;
                    ey = Math.Atan2(m01, m00);
                    ez = 0.0;
                }
                else
                {
                    ex = -Math.PI * 0.5;
                    ey = Math.Atan2(-m01, m00);
                    ez = 0.0;
                }
                const double toDeg = 180.0 / Math.PI;
                return new Vector3(MakePositive((float)(ex * toDeg)), MakePositive((float)(ey * toDeg)), MakePositive((float)(ez * toDeg)));
            }
        }

        private static float MakePositive(float angle)
        {
            // Same flip thresholds as Unity: results lie in [-0.0057, 359.9943].
            const float negativeFlip = -0.0001f * Mathf.Rad2Deg;
            const float positiveFlip = 360f + negativeFlip;
            if (angle < negativeFlip)
            {
                angle += 360f;
            }
            else if (angle > positiveFlip)
            {
                angle -= 360f;
            }
            return angle == 0f ? 0f : angle;
        }

        public static Quaternion operator *(Quaternion lhs, Quaternion rhs)
        {
            return new Quaternion(
                lhs.w * rhs.x + lhs.x * rhs.w + lhs.y * rhs.z - lhs.z * rhs.y,
                lhs.w * rhs.y + lhs.y * rhs.w + lhs.z * rhs.x - lhs.x * rhs.z,
                lhs.w * rhs.z + lhs.z * rhs.w + lhs.x * rhs.y - lhs.y * rhs.x,
                lhs.w * rhs.w - lhs.x * rhs.x - lhs.y * rhs.y - lhs.z * rhs.z);
        }

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            float x2 = rotation.x * 2f;
            float y2 = rotation.y * 2f;
            float z2 = rotation.z * 2f;
            float xx = rotation.x * x2;
            float yy = rotation.y * y2;
            float zz = rotation.z * z2;
            float xy = rotation.x * y2;
            float xz = rotation.x * z2;
            float yz = rotation.y * z2;
            float wx = rotation.w * x2;
            float wy = rotation.w * y2;
            float wz = rotation.w * z2;
            return new Vector3(
                (1f - (yy + zz)) * point.x + (xy - wz) * point.y + (xz + wy) * point.z,
                (xy + wz) * point.x + (1f - (xx + zz)) * point.y + (yz - wx) * point.z,
                (xz - wy) * point.x + (yz + wx) * point.y + (1f - (xx + yy)) * point.z);
        }

        public static Quaternion Inverse(Quaternion rotation)
        {
            return new Quaternion(-rotation.x, -rotation.y, -rotation.z, rotation.w);
        }

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            double mag = Math.Sqrt((double)axis.x * axis.x + (double)axis.y * axis.y + (double)axis.z * axis.z);
            if (mag < 1e-6)
            {
                return identity;
            }
            double half = angle * (Math.PI / 360.0);
            double s = Math.Sin(half) / mag;
            return new Quaternion((float)(axis.x * s), (float)(axis.y * s), (float)(axis.z * s), (float)Math.Cos(half));
        }

        // Only turns visuals here; the shorter way round, at constant angular speed.
        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            t = Mathf.Clamp01(t);
            double dot = Dot(a, b);
            double sign = dot < 0.0 ? -1.0 : 1.0;
            dot = Math.Abs(dot);
            double wa = 1.0 - t, wb = sign * t;
            if (dot < 0.9995)
            {
                double theta = Math.Acos(dot);
                wa = Math.Sin((1.0 - t) * theta) / Math.Sin(theta);
                wb = sign * Math.Sin(t * theta) / Math.Sin(theta);
            }
            Quaternion q = new Quaternion((float)(a.x * wa + b.x * wb), (float)(a.y * wa + b.y * wb), (float)(a.z * wa + b.z * wb), (float)(a.w * wa + b.w * wb));
            float mag = (float)Math.Sqrt(Dot(q, q));
            return mag < 1e-10f ? identity : new Quaternion(q.x / mag, q.y / mag, q.z / mag, q.w / mag);
        }

        private static float Dot(Quaternion a, Quaternion b)
        {
            return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
        }
    }
}
