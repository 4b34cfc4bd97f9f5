/*
 * Plays AnimationData frames on a UI Image. Enabling resets playback and shows the starting frame,
 * with an optional fade-in. Update advances one frame per interval, and when the loops run out the
 * object is despawned or destroyed. Play switches animation by id.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Game.Core;
using Game.ObjectManagement.Implementation.ObjectPooling;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace Game.Animations
{
    [RequireComponent(typeof(Image))]
    public class ImageAnimation : MonoBehaviour, IPoolObject
    {
        [SerializeField] private bool poolOnComplete = true;
        [SerializeField] private float fadeInTime;
        [SerializeField] private bool randomFrameOnStart;
        [SerializeField] private List<AnimationData> animations = new List<AnimationData>();

        [SerializeField] private AnimationData currentAnimation;

        private int FramesCount => currentAnimation.sprites.Count;
        /// <summary>
        /// Frame length in seconds: 12 FPS gives about 0.083; an FPS of 0 gives infinity, so frames
        /// never advance.
        /// </summary>
        private float Interval => 1f / currentAnimation.FPS;

        private Image image;

        private int currentIndex;
        private int currentLoop;
        private float currentTime;

        private void Awake()
        {
            image = GetComponent<Image>();
        }

        private void OnEnable()
        {
            Reset();

            if (randomFrameOnStart)
                currentIndex = Random.Range(0, FramesCount);
            
            if (fadeInTime > 0)
            {
                // Alpha is set to 0 at once, then tweened to 1 over fadeInTime.
                image.DOFade(0, 0);
                image.DOFade(1, fadeInTime);
            }

            SetSprite(); 
        }

        private void Update()
        {
            currentTime += Time.deltaTime;

            if (currentTime >= Interval)
            {
                // Leftover time is dropped, and at most one frame advances per Update.
                currentTime = 0;
                NextFrame();
            }
        }

        private void SetSprite()
        {
            var sprite = currentAnimation.sprites[currentIndex];
            
            image.sprite = sprite;
        }

        private void NextFrame()
        {
            currentIndex++;

            var hasFinished = currentIndex >= FramesCount;
            // Read before currentLoop increments: with loops = 2 the wraps at loops 0 and 1
            // continue and the third ends playback, so the frames play three times.
            var canLoop = currentLoop < currentAnimation.loops;

            if (hasFinished)
            {
                currentIndex = 0;
                currentLoop++;
            }
            
            if (hasFinished && !canLoop)
            {
                if (poolOnComplete)
                    GameplayCore.Spawner.Despawn(gameObject);
                else
                    Destroy(gameObject);
            }

            // Still runs after a despawn or Destroy request, showing frame 0.
            SetSprite();
        }

        private void OnDisable()
        {
            image.DOKill();
        }

        public void Reset()
        {
            // Animations with more than one loop start on a random frame; others start at 0.
            // currentTime keeps its value.
            currentIndex = currentAnimation.loops > 1 ? Random.Range(0, FramesCount) : 0;

            currentLoop = 0;
        }

        public void Play(string animationID)
        {
            var animation = animations.FirstOrDefault(x => x.id == animationID);

            if (animation == null)
            {
                Debug.LogWarning("Can't find animation with id: " + animationID);
                return;
            }

            // The new animation's sprite shows on the next frame advance, not here.
            currentAnimation = animation;

            Reset();
        }
    }
}
