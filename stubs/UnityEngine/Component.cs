// Stand-in for the Unity engine (not available here): Component, Behaviour, MonoBehaviour with its messages, and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject
        {
            get { return owner; }
        }

        public Transform transform
        {
            get { return owner == null ? null : owner.transform; }
        }

        public new string name
        {
            get { return owner == null ? base.name : owner.name; }
            set
            {
                if (owner == null)
                {
                    base.name = value;
                }
                else
                {
                    owner.name = value;
                }
            }
        }

        public bool CompareTag(string tag)
        {
            // An undefined tag simply gives false in this stub; Unity reports an error for it.
            return owner.tag == tag;
        }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return owner.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return owner.GetComponentsInChildren<T>();
        }

        // A copy of this component for an instantiated hierarchy; it keeps its settings.
        internal virtual Component CloneComponent()
        {
            return (Component)CloneAsset();
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Setting this only stores the flag in this stub; Unity also sends OnEnable or OnDisable
        /// when it changes.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour behaviour;
        internal readonly IEnumerator routine;
        internal object waitingFor;
        internal int waitFrame;
        internal double resumeTime;
        internal bool done;

        internal Coroutine(MonoBehaviour behaviour, IEnumerator routine)
        {
            this.behaviour = behaviour;
            this.routine = routine;
        }

        internal bool Alive
        {
            get
            {
                if ((object)behaviour.gameObject == null)
                {
                    return !behaviour.isDestroyed;
                }
                return !behaviour.isDestroyed && behaviour.gameObject.activeInHierarchy;
            }
        }

        internal bool Ready
        {
            get
            {
                if (Engine.frameCount <= waitFrame)
                {
                    return false;
                }
                if (waitingFor is Coroutine child)
                {
                    return child.done;
                }
                return Time.timeAsDouble >= resumeTime;
            }
        }

        // Runs the routine up to its next yield.
        internal void Step()
        {
            bool more;
            try
            {
                more = routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more)
            {
                done = true;
                return;
            }
            object current = routine.Current;
            if (current is IEnumerator nested)
            {
                current = behaviour.StartCoroutine(nested);
            }
            waitingFor = current;
            waitFrame = Engine.frameCount;
            resumeTime = current is WaitForSeconds wait ? Time.timeAsDouble + wait.seconds : 0;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        private bool awoken;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(this, routine);
            // This stub silently returns a coroutine already marked done when the object is
            // inactive or destroyed; Unity logs an error and does not start it.
            if (!coroutine.Alive)
            {
                coroutine.done = true;
                return coroutine;
            }
            coroutine.Step();
            if (!coroutine.done)
            {
                Engine.coroutines.Add(coroutine);
            }
            return coroutine;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in Engine.coroutines)
            {
                if (c.behaviour == this)
                {
                    c.done = true;
                }
            }
        }

        internal void AwakeOnce()
        {
            if (!awoken)
            {
                awoken = true;
                SendMessage("Awake");
            }
        }

        internal bool Runs
        {
            get { return awoken && enabled && !isDestroyed && gameObject.activeInHierarchy; }
        }

        internal void SendMessage(string message)
        {
            Type type = GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                messages[(type, message)] = method;
            }
            if (method != null)
            {
                object result;
                try
                {
                    result = method.Invoke(this, null);
                }
                catch (TargetInvocationException e)
                {
                    Debug.LogException(e.InnerException);
                    return;
                }
                // In this stub, any message whose method returns an IEnumerator becomes a
                // coroutine, Update and Awake included; Unity runs only some messages, such as
                // Start, as coroutines and reports an error for Update.
                if (result is IEnumerator routine)
                {
                    StartCoroutine(routine);
                }
            }
        }
    }
}
