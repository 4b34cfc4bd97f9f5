// Stand-in for UnityEngine's AudioSource (Unity engine, not available here): its state only; no sound.
namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool mute;
        public bool loop;

        public void Play()
        {
        }

        public void PlayOneShot(AudioClip oneShot, float volumeScale = 1f)
        {
        }
    }
}
