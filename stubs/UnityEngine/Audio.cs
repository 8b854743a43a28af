// A stand-in for the Unity engine (not the engine): clips, sources and the listener, with no sound device.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1;
        public bool ignoreListenerVolume { get; set; }
        public bool isPlaying { get; private set; }
        public float time { get; set; }

        /// <summary>The stand-in's own record of the clips that PlayOneShot sounded, in order.</summary>
        public readonly List<AudioClip> oneShots = new List<AudioClip>();

        public void Play()
        {
            time = 0;
            isPlaying = clip != null;
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            if (oneShot != null)
            {
                oneShots.Add(oneShot);
            }
        }

        internal void Advance(float deltaTime)
        {
            if (!isPlaying)
            {
                return;
            }
            time += deltaTime;
            if (time >= clip.length)
            {
                time = loop ? time - clip.length : 0;
                isPlaying = loop;
            }
        }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1;
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public float normalizedTime { get; internal set; }
        /// <summary>
        /// Only the bare state name matches here, unlike Unity, which also accepts the full path
        /// with the layer name.
        /// </summary>
        public bool IsName(string name) => state == name;
    }

    // A state lasts one second at speed 1; a trigger enters the state of its own name.
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        private AnimatorStateInfo current = new AnimatorStateInfo { state = string.Empty };

        public float speed { get; set; } = 1;

        public void SetTrigger(string name) => current = new AnimatorStateInfo { state = name };
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
        /// <summary>
        /// The layer index is ignored and every layer shares one state here, unlike Unity, which
        /// keeps one state per layer.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => current;

        internal void Advance(float deltaTime) => current.normalizedTime += deltaTime * speed;
    }
}
