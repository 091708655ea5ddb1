/*
 * On Start, sets the attached ParticleSystem to simulate in the space of targetTrans, then starts
 * a coroutine that runs every frame. The coroutine pulls each particle older than emitDuration
 * toward the origin of that space, which is targetTrans itself. The particles therefore spread out
 * first and then fly into the target.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ParticalControl : MonoBehaviour
{
    public Transform targetTrans;
    [System.NonSerialized]
    public BoxCollider2D coinTrigger;


    [SerializeField]
    private float emitDuration;

    [SerializeField]
    private float flyDuration;

    [SerializeField]
    private int defaultNum;

    private ParticleSystem particleSystem;
    private ParticleSystem.Particle[] particles;
    private Vector3 targetPos;

    void Start()
    {
        particleSystem = this.GetComponent<ParticleSystem>();
        var main = particleSystem.main;
        main.simulationSpace = ParticleSystemSimulationSpace.Custom;
        main.customSimulationSpace = targetTrans;
        // The buffer size defaultNum caps how many particles are read and moved each frame.
        particles = new ParticleSystem.Particle[defaultNum];
        particleSystem.Play();

        StartCoroutine(PlayCoinPartical());
    }

    void ResetPartical()
    {
        int count = particleSystem.GetParticles(particles);
        for (int i = 0; i < count; i++)
        {
            // A remaining lifetime of zero ends each live particle on the next update.
            particles[i].remainingLifetime = 0;
        }
        particleSystem.SetParticles(particles, count);
    }

    IEnumerator PlayCoinPartical()
    {
        while (true)
        {
            int num = particleSystem.GetParticles(particles);

            for (int i = 0; i < num; i++)
            {
                float time = particles[i].startLifetime - particles[i].remainingLifetime;
                if (time > emitDuration)
                {
                    // Each frame, the particle moves this fraction of its remaining offset: (time
                    // - emitDuration) / flyDuration. For example, with flyDuration 2 and 0.5
                    // seconds past emitDuration, it covers a quarter of the distance. Velocity is
                    // zeroed so the system's own motion does not pull against this.
                    particles[i].position += (Vector3.zero - particles[i].position) / (flyDuration/(time- emitDuration));
                    particles[i].velocity = Vector3.zero;
                }
            }

            particleSystem.SetParticles(particles, num);
            yield return null;
        }
    }
}
