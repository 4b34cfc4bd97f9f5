/*
 * Text label object that sets its TextMeshPro text and hands its own GameObject back to the
 * gameplay spawner when despawned.
 */
using Game.Core;
using TMPro;
using UnityEngine;

namespace Game.Effects
{
    public class FloatingText : MonoBehaviour
    {
        [SerializeField] private TextMeshPro textField;

        public void Set(string text)
        {
            textField.text = text;
        }

        public void Despawn()
        {
            GameplayCore.Spawner.Despawn(gameObject);
        }
    }
}
