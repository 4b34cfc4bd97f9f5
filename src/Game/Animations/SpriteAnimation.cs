/*
 * Same frame player as ImageAnimation, but for a SpriteRenderer. It also raises onUpdate with each
 * sprite it shows and scales elapsed time by the animation's speed curve.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Game.Core;
using Game.ObjectManagement.Implementation.ObjectPooling;
using UnityEngine;
using UnityEngine.Events;
using Random = UnityEngine.Random;

namespace Game.Animations
{
    [RequireComponent(typeof(SpriteRenderer))]
    public class SpriteAnimation : MonoBehaviour, IPoolObject
    {
        [SerializeField] private bool poolOnComplete = true;
        [SerializeField] private float fadeInTime;
        [SerializeField] private bool randomFrameOnStart;
        [SerializeField] private List<AnimationData> animations = new List<AnimationData>();

        [SerializeField] private AnimationData currentAnimation;
        /// <summary>
        /// Event set in the inspector; it receives every sprite SetSprite shows, including the one
        /// shown on enable.
        /// </summary>
        [SerializeField] private AnimationUpdateEvent onUpdate;

        [System.Serializable]
        private class AnimationUpdateEvent : UnityEvent<Sprite> { }

        private int FramesCount => currentAnimation.sprites.Count;
        private float Interval => 1f / currentAnimation.FPS;

        private SpriteRenderer spriteRenderer;

        private int currentIndex;
        private int currentLoop;
        private float currentTime;

        private void Awake()
        {
            spriteRenderer = GetComponent<SpriteRenderer>();
        }

        private void OnEnable()
        {
            Reset();

            if (randomFrameOnStart)
                currentIndex = Random.Range(0, FramesCount);
            
            if (fadeInTime > 0)
            {
                spriteRenderer.DOFade(0, 0);
                spriteRenderer.DOFade(1, fadeInTime);
            }

            SetSprite(); 
        }

        private void Update()
        {
            // The curve is read at progress index / count in [0, 1). With 8 frames at index 4 it
            // reads 0.5; a value of 2 there halves that frame's real duration, while 0 stalls
            // playback.
            currentTime += currentAnimation.speedScale.Evaluate(1.0f * currentIndex / FramesCount) * Time.deltaTime;

            if (currentTime >= Interval)
            {
                // Leftover time is dropped, so at most one frame advances per Update.
                currentTime = 0;
                NextFrame();
            }
        }

        private void SetSprite()
        {
            var sprite = currentAnimation.sprites[currentIndex];
            
            spriteRenderer.sprite = sprite;
            
            onUpdate?.Invoke(sprite);
        }

        private void NextFrame()
        {
            currentIndex++;

            var hasFinished = currentIndex >= FramesCount;
            // Read before currentLoop increments, so loops = 0 plays once and loops = 2 plays
            // three times before the object is removed.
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

            // Runs even after a despawn or Destroy request, showing frame 0 and raising onUpdate.
            SetSprite();
        }

        private void OnDisable()
        {
            spriteRenderer.DOKill();
        }

        public void Reset()
        {
            // Animations with more than one loop start on a random frame; OnEnable picks another
            // random frame when randomFrameOnStart is set.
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

            // The new frame appears on the next advance, since no sprite is set here.
            currentAnimation = animation;

            Reset();
        }
    }
}
