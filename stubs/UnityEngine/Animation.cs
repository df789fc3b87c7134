// Stand-in for the Unity engine (not available here): Animation, ParticleSystem and audio components. Nothing moves or sounds; they keep their state (clip playing, volume).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// In this stub a clip's only trace is the name passed to AddClip: the clip argument is
    /// dropped, so no clip data is kept, unlike Unity, which stores the clip itself.
    /// </summary>
    public sealed class AnimationClip : Object
    {
    }

    public sealed class AnimationState
    {
        public string name { get; internal set; }
        public float speed { get; set; } = 1f;
    }

    public class Animation : Behaviour, IEnumerable
    {
        private List<AnimationState> states = new List<AnimationState>();
        private readonly Queue<string> queued = new Queue<string>();

        // The clip last started, or null.
        public string playing { get; private set; }

        public void AddClip(AnimationClip clip, string newName)
        {
            states.Add(new AnimationState { name = newName });
        }

        public int GetClipCount()
        {
            return states.Count;
        }

        public bool Play(string animation)
        {
            if (states.Find(s => s.name == animation) == null)
            {
                return false;
            }
            playing = animation;
            queued.Clear();
            return true;
        }

        /// <summary>
        /// fadeLength is ignored here: the switch is immediate, whereas Unity blends over that
        /// time.
        /// </summary>
        public void CrossFade(string animation, float fadeLength = 0.3f)
        {
            Play(animation);
        }

        /// <summary>
        /// Queued names are never played here, so playing does not change; Unity starts them once
        /// the earlier clips end.
        /// </summary>
        public AnimationState PlayQueued(string animation, QueueMode queue = QueueMode.CompleteOthers)
        {
            AnimationState state = states.Find(s => s.name == animation);
            if (state != null)
            {
                queued.Enqueue(animation);
            }
            return state;
        }

        public IEnumerator GetEnumerator()
        {
            return states.GetEnumerator();
        }

        internal override Component CloneComponent()
        {
            Animation copy = (Animation)base.CloneComponent();
            copy.states = new List<AnimationState>();
            foreach (AnimationState s in states)
            {
                copy.states.Add(new AnimationState { name = s.name });
            }
            return copy;
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public bool isPaused { get; private set; }

        public void Play()
        {
            isPlaying = true;
            isPaused = false;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void Pause()
        {
            isPaused = true;
        }

        /// <summary>
        /// An empty body here; Unity removes all live particles.
        /// </summary>
        public void Clear()
        {
        }

        public bool IsAlive()
        {
            return isPlaying;
        }
    }

    public class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float spatialBlend { get; set; }
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;
        public AudioRolloffMode rolloffMode { get; set; }
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        /// <summary>
        /// The time argument is ignored here and the flag is set at once; Unity starts the clip at
        /// that DSP time.
        /// </summary>
        public void PlayScheduled(double time)
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }
}
