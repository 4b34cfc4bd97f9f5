/*
 * Hands clips set in the inspector to the HAudio channels: each music method replaces the single
 * looping music clip, and PlaySound plays one clip of a sound type as a one-shot over any others.
 * Each entry keeps its own cursor for playing its clips in turn.
 */
using System;
using System.Collections.Generic;
using SELNOMEX.Audio.API;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Core.Sound
{
    /// <summary>
    /// Plays the clips set for each sound type and the music of the menu, the garage and the summary.
    /// </summary>
    public class SoundController : MonoBehaviour
    {
        [SerializeField] private AudioClip menuMusic;
        [SerializeField] private AudioClip garageMusic;
        [SerializeField] private AudioClip summaryMusic;
        [SerializeField] private List<SoundClips> sounds = new List<SoundClips>();

        public void PlayMenuMusic()
        {
            HAudio.Music.Play(menuMusic);
        }

        public void PlayGarageMusic()
        {
            HAudio.Music.Play(garageMusic);
        }

        public void PlaySummaryMusic()
        {
            HAudio.Music.Play(summaryMusic);
        }

        /// <summary>
        /// A type with no clips plays nothing.
        /// </summary>
        public void PlaySound(SoundType type)
        {
            // Only the first entry with this type is used.
            var sound = sounds.Find(s => s.type == type);
            if (sound == null || sound.clips.Count == 0)
            {
                return;
            }

            // Any pool other than Random cycles in order, e.g. three clips play 0, 1, 2, 0 over
            // four calls.
            int index = sound.pool == PoolType.Random ? Random.Range(0, sound.clips.Count) : sound.next++ % sound.clips.Count;
            HAudio.Sound.Play(sound.clips[index]);
        }

        [Serializable]
        public class SoundClips
        {
            public SoundType type;
            public PoolType pool;
            public List<AudioClip> clips = new List<AudioClip>();
            /// <summary>
            /// Not saved with the entry, so the cycle starts at the first clip.
            /// </summary>
            [NonSerialized] public int next;
        }
    }
}
