// Stand-in for UnityEngine.AudioSource (Unity's engine is not available here): it keeps its clip,
// loop and playing state and sounds nothing; a clip that does not loop ends after its length.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        internal static readonly List<AudioSource> s_All = new List<AudioSource>();

        public AudioClip clip;
        public bool loop;
        public float volume = 1f;

        private bool m_Playing;
        private float m_End;

        public AudioSource()
        {
            s_All.Add(this);
        }

        public bool isPlaying
        {
            get { return m_Playing && (loop || Time.realtimeSinceStartup < m_End); }
        }

        public void Play()
        {
            m_Playing = true;
            m_End = Time.realtimeSinceStartup + (null == clip ? 0f : clip.length);
        }

        public void Pause()
        {
            m_Playing = false;
        }

        public void Stop()
        {
            m_Playing = false;
        }
    }
}
