/*
 * Tracks which boosts are running and counts each one down. Activate looks up the boost's config,
 * takes its current level item, stores it by type and sets a timer to the item's Duration. Update
 * subtracts scaled frame time from every active timer, and once a timer reaches zero or below,
 * ClearOld calls Deactivate, which drops both entries. Both changes are announced through static
 * events, so listeners such as BoostEventComponent hear every manager instance. Awake must run
 * before Activate or Deactivate, since both read the config it loads.
 */
using System;
using System.Collections.Generic;
using Core.Application;
using Core.Extensions;
using Game.Effects.Api;
using Game.Input.Api;
using Game.Utils;
using FenteRa.Api;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Game.Boosts
{
    public class BoostManager: MonoBehaviour
    {
        #region PROPERTIES

        public static event Action <BoostType, BoostItem> OnBoostActivated;
        public static event Action <BoostType, BoostItem> OnBoostDeactivated;

        private readonly Dictionary <BoostType, BoostItem> activeBoosts = new Dictionary <BoostType, BoostItem> ();
        private readonly Dictionary <BoostType, float> boostTimers = new Dictionary <BoostType, float> ();
        private readonly List <BoostType> toRemoveTypes = new List <BoostType> ();
        #endregion

        #region UNITY CALLBACKS

        private void Awake ()
        {
            config = MApi.Utils.GetConfig <BoostsConfig> ();
        }

        #endregion

        #region INSPECTOR

        private BoostsConfig config;
        #endregion

        public void Activate (BoostType type)
        {
            var boostConfig = config.Get (type);
            App.Sound.PlaySound (boostConfig.BoostActivateSound);
            var boost = boostConfig.CurrentLevelItem;
            // Activating an already active type keeps the stored item and only restarts the timer,
            // yet it still plays the sound and raises OnBoostActivated again.
            if (!IsActive (type))
            {
                activeBoosts [type] = boost;
            }


            boostTimers [type] = boost.Duration;
            OnBoostActivated?.Invoke (type, boost);
        }

        public void Deactivate (BoostType type)
        {
            // The type must be active, because the dictionary indexer throws KeyNotFoundException
            // otherwise.
            var boost = activeBoosts [type];
            var boostConfig = config.Get (type);
            App.Sound.PlaySound (boostConfig.BoostDeactivateSound);
            activeBoosts.Remove (type);
            boostTimers.Remove (type);
            OnBoostDeactivated?.Invoke (type, boost);
        }

        public BoostItem GetBoost (BoostType type)
        {
            activeBoosts.TryGetValue (type, out BoostItem boost);
            return boost;
        }

        public bool IsActive (BoostType type)
        {
            return activeBoosts.ContainsKey (type);
        }

        public float GetValue (BoostType type)
        {
            if (activeBoosts.TryGetValue (type, out BoostItem boost))
            {
                return boost.Value;
            }

            // An inactive type yields 1, not 0.
            return 1f;
        }

        public float GetTimeLeft (BoostType type)
        {
            if (boostTimers.TryGetValue (type, out float timeLeft))
            {
                return timeLeft;
            }

            return 0;
        }

        private void Update ()
        {
            if (activeBoosts.Count == 0)
            {
                return;
            }
            foreach (var boost in activeBoosts)
            {
                var type = boost.Key;
                boostTimers [type] -= Time.deltaTime;

                if (boostTimers [type] <= 0)
                {
                    // Types are gathered here and removed after the loop because Deactivate
                    // removes from activeBoosts, and changing a dictionary while enumerating it
                    // throws.
                    toRemoveTypes.Add (type);
                }
            }
            ClearOld ();
        }

        private void ClearOld ()
        {
            for (var i = 0; i < toRemoveTypes.Count; i ++)
            {
                Deactivate (toRemoveTypes [i]);
            }

            toRemoveTypes.Clear ();
        }
    }
}
