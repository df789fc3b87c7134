// Stand-in for the Unity engine (not available here): the base of every engine object, its identity and Unity's null rules.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        private static int nextInstanceID = 1;
        private int instanceID = nextInstanceID++;
        internal bool isDestroyed;

        public string name { get; set; } = "";

        public int GetInstanceID()
        {
            return instanceID;
        }

        public override int GetHashCode()
        {
            return instanceID;
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && isDestroyed;
        }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.isDestroyed;
            bool bNull = (object)b == null || b.isDestroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object exists)
        {
            return exists != null;
        }

        public static Object Instantiate(Object original)
        {
            // A null original ends in a NullReferenceException here, where Unity throws
            // ArgumentException.
            if (original is GameObject go)
            {
                return go.Clone(null);
            }
            if (original is Component c)
            {
                // With two components of one type, this returns the first on the copy; Unity
                // returns the copy of the one passed.
                return c.gameObject.Clone(null).GetComponent(c.GetType());
            }
            return original.CloneAsset();
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        internal virtual Object CloneAsset()
        {
            Object copy = (Object)MemberwiseClone();
            copy.instanceID = nextInstanceID++;
            return copy;
        }

        public static void Destroy(Object obj)
        {
            if (obj != null)
            {
                Engine.pendingDestroy.Add(obj);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component c ? c.gameObject : target as GameObject;
            if (go != null)
            {
                // For a child this marks its root, where Unity only warns.
                go.transform.root.gameObject.isPersistent = true;
            }
        }

        public override string ToString()
        {
            return name + " (" + GetType().Name + ")";
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }
}
