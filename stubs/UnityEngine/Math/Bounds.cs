// Stand-in for the Unity engine (not available here): Bounds struct (axis-aligned box).
using System;

namespace UnityEngine
{
    public struct Bounds
    {
        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }

        /// <summary>
        /// Unity lets callers set center and size; here only the constructor and Encapsulate can.
        /// </summary>
        public Vector3 center { get; private set; }
        public Vector3 size { get; private set; }

        public Vector3 min
        {
            get { return center - size * 0.5f; }
        }

        public Vector3 max
        {
            get { return center + size * 0.5f; }
        }

        public void Encapsulate(Vector3 point)
        {
            Vector3 lo = new Vector3(Math.Min(min.x, point.x), Math.Min(min.y, point.y), Math.Min(min.z, point.z));
            Vector3 hi = new Vector3(Math.Max(max.x, point.x), Math.Max(max.y, point.y), Math.Max(max.z, point.z));
            center = (lo + hi) * 0.5f;
            size = hi - lo;
        }
    }
}
