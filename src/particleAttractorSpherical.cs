/*
 * Each frame, copies the live particles into a new array sized to the system's maximum, moves each
 * toward the target's position with SlerpUnclamped, and writes them back.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class particleAttractorSpherical : MonoBehaviour
{
    private ParticleSystem ps;
    private ParticleSystem.Particle[] m_Particles;
    public float speed = 5f;
    public Transform target;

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
        m_Particles = new ParticleSystem.Particle[ps.main.maxParticles];
        numParticlesAlive = ps.GetParticles(m_Particles);

        // Example: speed 5 at 0.02s per frame gives a factor of 0.1; because the interpolation is
        // unclamped, a factor above 1 overshoots the target.
        float step = speed * Time.deltaTime;

        for (int index = 0; index < numParticlesAlive; index++)
        {
            m_Particles[index].position = Vector3.SlerpUnclamped(m_Particles[index].position, target.position, step);
        }

        ps.SetParticles(m_Particles, numParticlesAlive);
    }
}
