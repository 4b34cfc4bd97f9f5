/*
 * An Item carrying a boost's numeric value and its duration in seconds, both set in the inspector
 * and replaceable at runtime through the two setters; BoostManager reads Duration to start a
 * boost's countdown.
 */
using System;
using Core.Application;
using Game.Effects.Api;
using Game.Input.Api;
using Game.Items.Api;
using UnityEngine;

namespace Game.Boosts
{
    [Serializable]
    public class BoostItem: Item
    {
        #region PROPERTIES

        public float Value => value;
        public float Duration => duration;

        #endregion

        #region INSPECTOR

        [SerializeField]
        private float value;

        [SerializeField]
        private float duration;

        #endregion

        public void SetDuration (float duration)
        {
            this.duration = duration;
        }

        public void SetValue (float value)
        {
            this.value = value;
        }
    }
}
