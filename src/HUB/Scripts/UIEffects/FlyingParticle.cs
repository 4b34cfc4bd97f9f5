/*
 * Flies this object from a given world position to the target's position. It then hides the
 * object, puts it back at the start position and calls onDone.
 */
using System;
using DG.Tweening;
using UnityEngine;

namespace HUB.Scripts.UIEffects
{
    public class FlyingParticle : MonoBehaviour
    {
        [SerializeField] private Transform target;
        [SerializeField] private float duration = 1f;

        public void Show(Vector3 position, Action onDone)
        {
            transform.position = position;
            gameObject.SetActive(true);
            transform.DOMove(target.position, duration).OnComplete(() =>
            {
                gameObject.SetActive(false);
                transform.position = position;
                onDone();
            });
        }
    }
}
