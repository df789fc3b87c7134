// Stand-in for the Unity engine (not available here): Input, fed by the host between frames.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
        private static readonly List<KeyValuePair<KeyCode, bool>> queued = new List<KeyValuePair<KeyCode, bool>>();

        /// <summary>
        /// Changes only when the host calls MoveMouse; Unity reads it from the pointer.
        /// </summary>
        public static Vector3 mousePosition { get; private set; }

        // Host side: a key (or KeyCode.Mouse0 for the left button) goes down or up from the next frame on.
        public static void Queue(KeyCode key, bool isDown)
        {
            queued.Add(new KeyValuePair<KeyCode, bool>(key, isDown));
        }

        public static void MoveMouse(Vector3 position)
        {
            mousePosition = position;
        }

        internal static void BeginFrame()
        {
            down.Clear();
            up.Clear();
            foreach (KeyValuePair<KeyCode, bool> change in queued)
            {
                if (change.Value && held.Add(change.Key))
                {
                    down.Add(change.Key);
                }
                else if (!change.Value && held.Remove(change.Key))
                {
                    up.Add(change.Key);
                }
            }
            queued.Clear();
        }

        public static bool anyKeyDown
        {
            get { return down.Count > 0; }
        }

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return up.Contains(key);
        }

        public static bool GetMouseButton(int button)
        {
            return GetKey(KeyCode.Mouse0 + button);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return GetKeyDown(KeyCode.Mouse0 + button);
        }

        public static bool GetMouseButtonUp(int button)
        {
            return GetKeyUp(KeyCode.Mouse0 + button);
        }
    }
}
