/*
 * Shows the session's soft currency by subscribing to its change event in Awake and writing the
 * current amount at once, so the label is right before the first change.
 */
using Game.Core;
using HUB.Scripts.Widgets.Value;
using UnityEngine;
using UnityEngine.Events;

namespace Game.UI.GameplayUI
{
    public class SessionSoftCurrencyWidget : ValueWidget
    {
        private Session session;

        private void Awake()
        {
            session = GameplayCore.Session;
            session.OnSoftCurrencyChanged += SetValue;
            SetValue(session.SoftCurrency);
        }
    }
}
