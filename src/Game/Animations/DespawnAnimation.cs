/*
 * Hands its own GameObject to the gameplay spawner's Despawn when Despawn is called.
 */
using Game.Core;
using UnityEngine;

namespace Game.Animations
{
    public class DespawnAnimation : MonoBehaviour
    {
        public void Despawn()
        {
            GameplayCore.Spawner.Despawn(gameObject);
        }
    }
}
