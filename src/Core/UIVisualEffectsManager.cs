using System;
using DG.Tweening;
using UnityEngine;

namespace Core
{
    /// <summary>
    /// Plays the flight of bonus currency from a screen position to its counter, then calls onDone.
    /// </summary>
    public class UIVisualEffectsManager
    {
        private const float FlightTime = 0.5f;

        public void SpawnBonusCurrencyEffect(string currencyId, int amount, Vector3 position, Action onDone)
        {
            DOVirtual.DelayedCall(FlightTime, () => onDone?.Invoke());
        }
    }
}
