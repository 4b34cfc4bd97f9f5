// Stand-in for DOTween Pro's DOTweenAnimation component (DOTween library, not available here): plays one tween
// configured by its fields on its target (its own Transform when none is set).
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public class DOTweenAnimation : MonoBehaviour
    {
        /// <summary>
        /// Only four of DOTween Pro's animation types exist in this stub.
        /// </summary>
        public enum AnimationType
        {
            LocalMove,
            Scale,
            Fade,
            Color
        }

        public AnimationType animationType;
        public Component target;
        public float duration = 1f;
        public float delay;
        public Ease easeType = Ease.OutQuad;
        public float endValueFloat;
        public Vector3 endValueV3;
        public Color endValueColor;

        private Tweener tween;

        public void DORestart()
        {
            GetTween().Restart();
        }

        public void DOComplete()
        {
            GetTween().Complete();
        }

        public void DOPlayBackwards()
        {
            GetTween().PlayBackwards();
        }

        /// <summary>
        /// In this stub the tween is built on the first DO call, paused and with autoKill off,
        /// unlike DOTween Pro's component, which builds its tween as the object starts and plays it
        /// by default.
        /// </summary>
        private Tweener GetTween()
        {
            if (tween != null && tween.active)
            {
                return tween;
            }
            var c = target != null ? target : transform;
            var tr = c.transform;
            switch (animationType)
            {
                case AnimationType.LocalMove:
                    tween = ShortcutExtensions.VectorTween(c, () => tr.localPosition, v => tr.localPosition = v, endValueV3, duration);
                    break;
                case AnimationType.Scale:
                    tween = ShortcutExtensions.VectorTween(c, () => tr.localScale, v => tr.localScale = v, endValueV3, duration);
                    break;
                case AnimationType.Fade:
                    tween = c is CanvasGroup g ? g.DOFade(endValueFloat, duration)
                        : c is SpriteRenderer s ? s.DOFade(endValueFloat, duration)
                        : ((Graphic)c).DOFade(endValueFloat, duration);
                    break;
                default:
                    tween = c is SpriteRenderer r ? r.DOColor(endValueColor, duration) : ((Graphic)c).DOColor(endValueColor, duration);
                    break;
            }
            tween.delay = delay;
            tween.ease = easeType;
            tween.autoKill = false;
            tween.Pause();
            return tween;
        }
    }
}
