using UnityEngine;

namespace SELNOMEX.Audio.API
{
    /// <summary>
    /// Music plays one looping clip at a time; Sound plays clips over each other.
    /// </summary>
    public static class HAudio
    {
        public static readonly AudioChannel Music = new AudioChannel(true);
        public static readonly AudioChannel Sound = new AudioChannel(false);
    }

    public class AudioChannel
    {
        private readonly bool isMusic;
        private AudioSource source;

        public bool IsMuted { get; private set; }

        public AudioChannel(bool isMusic)
        {
            this.isMusic = isMusic;
        }

        public void SetMute(bool mute)
        {
            IsMuted = mute;
            Source.mute = mute;
        }

        public void Play(AudioClip clip, float volume = 1f)
        {
            if (isMusic)
            {
                Source.clip = clip;
                Source.volume = volume;
                Source.Play();
                return;
            }

            Source.PlayOneShot(clip, volume);
        }

        /// <summary>
        /// Created on first use, kept across scene loads, and made again if it was destroyed.
        /// </summary>
        private AudioSource Source
        {
            get
            {
                if (source == null)
                {
                    var go = new GameObject(isMusic ? "HAudio.Music" : "HAudio.Sound");
                    Object.DontDestroyOnLoad(go);
                    source = go.AddComponent<AudioSource>();
                    source.loop = isMusic;
                    source.mute = IsMuted;
                }

                return source;
            }
        }
    }
}
