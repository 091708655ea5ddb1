// Stand-ins for Unity's particles, animations, renderers and colliders (Unity's engine is not
// available here). They only draw, so they keep their settings and draw nothing.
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
        public bool Play()
        {
            return true;
        }

        public bool Play(string animation)
        {
            return true;
        }

        public void Stop()
        {
        }
    }

    public sealed class Animator : Behaviour
    {
        public void Play(string stateName)
        {
        }

        public void Play(string stateName, int layer, float normalizedTime)
        {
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
