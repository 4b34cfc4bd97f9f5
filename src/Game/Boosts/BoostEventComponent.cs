/*
 * Relays the static boost events of BoostManager to inspector-wired UnityEvents for one chosen
 * BoostType. It subscribes in OnEnable and unsubscribes in OnDisable, so while disabled it hears
 * nothing, and re-enabling does not replay a change it missed. On a matching event it first raises
 * the bool state event (true on activation, false on deactivation), then the plain activate or
 * deactivate event.
 */
using System;
using Core.Application;
using Game.Boosts;
using Game.Utils;
using UnityEngine;
using UnityEngine.Events;
using Game.Pickups;
using FenteRa.Api;
using Game.Effects.Api;

namespace Game.Boosts
{
    public class BoostEventComponent : MonoBehaviour
    {
        [SerializeField]
        private BoostType type;
        [SerializeField]
        private BoostStateChangedEvent events;
        [SerializeField]
        private BoostActivated onActivate;
        [SerializeField]
        private BoostDeactivated onDeactivate;

        #region UNITY CALLBACKS

        private void OnEnable ()
        {
            BoostManager.OnBoostActivated +=  OnBoostActivated;
            BoostManager.OnBoostDeactivated += OnBoostDeactivated;
        }

        private void OnDisable ()
        {
            BoostManager.OnBoostActivated -=  OnBoostActivated;
            BoostManager.OnBoostDeactivated -= OnBoostDeactivated;
        }

        #endregion

        /// <summary>
        /// The parameter shadows the field, hence this.type; events for every other boost type are
        /// ignored.
        /// </summary>
        private void OnBoostDeactivated (BoostType type, BoostItem boost)
        {
            if (this.type == type)
            {
                OnStateChanged (false);
                onDeactivate.Invoke ();
            }
        }

        private void OnBoostActivated (BoostType type, BoostItem boost)
        {
            if (this.type == type)
            {
                OnStateChanged (true);
                onActivate.Invoke ();
            }
        }

        private void OnStateChanged (bool active)
        {
            events.Invoke (active);
        }

        [Serializable]
        private class BoostStateChangedEvent : UnityEvent <bool> { }

        [Serializable]
        private class BoostDeactivated : UnityEvent { }

        [Serializable]
        private class BoostActivated : UnityEvent { }
    }
}
