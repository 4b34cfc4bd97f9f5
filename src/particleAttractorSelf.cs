using UnityEngine;

/// <summary>
/// Pulls each live particle but the last toward the position of the particle stored after it, so
/// the emission trails along itself.
/// </summary>
[RequireComponent(typeof(ParticleSystem))]
public class particleAttractorSelf : MonoBehaviour
{
    private ParticleSystem ps;
    private ParticleSystem.Particle[] m_Particles;
    public float speed = 5f;

    private int numParticlesAlive;

    void Start()
    {
        ps = GetComponent<ParticleSystem>();
        if (GetComponent<Transform>() == false)
        {
            GetComponent<Transform>();
        }
    }


    void Update()
    {
        // The buffer is sized to the system's max particle count so GetParticles can return every
        // live particle.
        m_Particles = new ParticleSystem.Particle[ps.main.maxParticles];
        numParticlesAlive = ps.GetParticles(m_Particles);

        // Frame-rate scaled interpolation factor; for example, a speed of 5 at 0.02 s per frame
        // gives 0.1.
        float step = speed * Time.deltaTime;

        for (int index = 0; index < numParticlesAlive - 1; index++)
        {
            m_Particles[index].position = Vector3.SlerpUnclamped(m_Particles[index].position, m_Particles[index + 1].position, step);
        }

        ps.SetParticles(m_Particles, numParticlesAlive);
    }
}
