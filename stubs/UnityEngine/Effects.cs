// Stand-in for UnityEngine's Animator and ParticleSystem (Unity engine, not available here): their state
// only; nothing animates or emits. Stop() with stopAction Callback sends OnParticleSystemStopped.
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal string stateName;

        public bool IsName(string name) => stateName == name;
    }

    public sealed class Animator : Behaviour
    {
        private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        private string state = "";

        /// <summary>
        /// Uses string.GetHashCode, which .NET can vary from one run to the next, while Unity's
        /// Animator.StringToHash gives the same number in every run.
        /// </summary>
        public static int StringToHash(string name) => name.GetHashCode();

        public void SetBool(string name, bool value) => parameters[name] = value;

        public void SetFloat(int id, float value) => parameters[id.ToString()] = value;

        public void Play(string stateName) => state = stateName;

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { stateName = state };
    }

    public enum ParticleSystemStopAction
    {
        None,
        Disable,
        Destroy,
        Callback
    }

    public sealed class ParticleSystem : Component
    {
        [SerializeField] internal float startLifetime = 5f;
        [SerializeField] internal int maxParticles = 1000;
        [SerializeField] internal ParticleSystemStopAction stopAction;
        [SerializeField] internal bool playOnAwake = true;

        public bool isPlaying { get; private set; }

        public MainModule main => new MainModule(this);

        internal override void OnActiveChanged(bool active)
        {
            if (active && playOnAwake)
            {
                isPlaying = true;
            }
        }

        public void Play() => isPlaying = true;

        public void Simulate(float t)
        {
        }

        public void Clear()
        {
        }

        public void Stop()
        {
            if (!isPlaying)
            {
                return;
            }
            isPlaying = false;
            // Sends OnParticleSystemStopped as soon as Stop is called, while Unity sends it once
            // the system has finished and its last particles have died.
            if (stopAction == ParticleSystemStopAction.Callback)
            {
                Engine.SendToObject(gameObject, "OnParticleSystemStopped");
            }
        }

        /// <summary>
        /// Always 0 here because nothing is emitted, while Unity copies the live particles into the
        /// array and returns how many there are.
        /// </summary>
        public int GetParticles(Particle[] particles) => 0;

        public void SetParticles(Particle[] particles, int size)
        {
        }

        public struct MainModule
        {
            private readonly ParticleSystem system;

            internal MainModule(ParticleSystem system)
            {
                this.system = system;
            }

            public MinMaxCurve startLifetime
            {
                get => system.startLifetime;
                set => system.startLifetime = value.constant;
            }

            public int maxParticles
            {
                get => system.maxParticles;
                set => system.maxParticles = value;
            }

            public ParticleSystemStopAction stopAction
            {
                get => system.stopAction;
                set => system.stopAction = value;
            }

            public bool playOnAwake
            {
                get => system.playOnAwake;
                set => system.playOnAwake = value;
            }
        }

        public struct MinMaxCurve
        {
            public float constant;

            public static implicit operator MinMaxCurve(float value) => new MinMaxCurve { constant = value };
        }

        public struct Particle
        {
            public Vector3 position;
        }
    }
}
