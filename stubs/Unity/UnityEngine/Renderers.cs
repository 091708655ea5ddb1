// Stand-ins for Unity's particles, animations, renderers and colliders (Unity's engine is not
// available here). They only draw, so they keep their settings and draw nothing, but for the
// clips of Animation and Animator, whose events call the game's methods.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ParticleSystemSimulationSpace
    {
        Local,
        World,
        Custom,
    }

    public sealed class ParticleSystem : Component
    {
        private ParticleSystemSimulationSpace m_SimulationSpace;
        private Transform m_CustomSimulationSpace;

        public struct Particle
        {
            public Vector3 position;
            public Vector3 velocity;
            public float startLifetime;
            public float remainingLifetime;
        }

        public struct MainModule
        {
            internal ParticleSystem m_System;

            public ParticleSystemSimulationSpace simulationSpace
            {
                get { return m_System.m_SimulationSpace; }
                set { m_System.m_SimulationSpace = value; }
            }

            public Transform customSimulationSpace
            {
                get { return m_System.m_CustomSimulationSpace; }
                set { m_System.m_CustomSimulationSpace = value; }
            }
        }

        public MainModule main
        {
            get { return new MainModule { m_System = this }; }
        }

        /// <summary>
        /// Nothing is emitted here, whereas Unity's Play starts the system emitting particles.
        /// </summary>
        public void Play()
        {
        }

        // nothing is drawn, so no particle is alive
        public int particleCount
        {
            get { return 0; }
        }

        // nothing is drawn, so no particle is alive
        public int GetParticles(Particle[] particles)
        {
            return 0;
        }

        /// <summary>
        /// The particles and size are ignored, whereas Unity writes them back into the live system.
        /// </summary>
        public void SetParticles(Particle[] particles, int size)
        {
        }
    }

    public sealed class ParticleSystemRenderer : Component
    {
        public float lengthScale = 2f;
    }

    public sealed class Animation : Behaviour
    {
        [SerializeField] internal Clips m_Clips = new Clips();

        public bool Play()
        {
            // With no name, the first clip in the list plays, whereas Unity plays the component's
            // default clip.
            return m_Clips.Play(this, null, 0f);
        }

        public bool Play(string animation)
        {
            return m_Clips.Play(this, animation, 0f);
        }

        public void Stop()
        {
            m_Clips.Stop();
        }
    }

    public sealed class Animator : Behaviour
    {
        [SerializeField] internal Clips m_Clips = new Clips();

        public void Play(string stateName)
        {
            m_Clips.Play(this, stateName, 0f);
        }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            // The layer is ignored and every state shares one clip list, whereas Unity plays the
            // state on the given layer.
            m_Clips.Play(this, stateName, normalizedTime);
        }
    }

    // the clips a layout describes for an Animation or Animator: each a length and the methods its
    // events call on the object's behaviours at their times; a playing clip runs on frame time
    // while its component is enabled and active
    [System.Serializable]
    internal sealed class Clips
    {
        internal sealed class Clip
        {
            public string Name;
            public float Length;
            public List<KeyValuePair<float, string>> Events = new List<KeyValuePair<float, string>>();
        }

        [SerializeField] internal List<Clip> m_List = new List<Clip>();
        private Behaviour m_Owner;
        private Clip m_Playing;
        private float m_Time;

        internal bool Play(Behaviour owner, string name, float normalizedTime)
        {
            Stop();
            m_Owner = owner;
            m_Playing = m_List.Find(c => null == name || c.Name == name);
            if (null == m_Playing)
            {
                return false;
            }
            m_Time = normalizedTime * m_Playing.Length;
            PlayerLoop.Updating += Advance;
            return true;
        }

        internal void Stop()
        {
            m_Playing = null;
            PlayerLoop.Updating -= Advance;
        }

        private void Advance(float deltaTime)
        {
            if (!m_Owner || !m_Owner.enabled || !m_Owner.gameObject.activeInHierarchy)
            {
                return;
            }
            Clip clip = m_Playing;
            float from = m_Time;
            m_Time += deltaTime;
            foreach (KeyValuePair<float, string> e in clip.Events)
            {
                if (e.Key > from && e.Key <= m_Time && m_Playing == clip)
                {
                    foreach (MonoBehaviour behaviour in m_Owner.gameObject.GetComponents<MonoBehaviour>())
                    {
                        PlayerLoop.Send(behaviour, e.Value);
                    }
                }
            }
            if (m_Time >= clip.Length && m_Playing == clip)
            {
                Stop();
            }
        }
    }

    public class Collider : Component
    {
    }

    public sealed class BoxCollider : Collider
    {
    }

    public sealed class BoxCollider2D : Component
    {
    }

    public sealed class Rigidbody : Component
    {
    }

    public class Renderer : Component
    {
    }

    public sealed class MeshRenderer : Renderer
    {
    }

    public sealed class SkinnedMeshRenderer : Renderer
    {
    }
}
