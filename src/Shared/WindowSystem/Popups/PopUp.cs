/*
 * A UIElement popup that deactivates when its optional background or OK button is clicked. The
 * listeners are added in Awake and removed in OnDestroy. Activating with a callback stores an
 * action that runs when the popup is deactivated; PopUpsManager uses it to learn that a queued
 * popup has closed. Subclasses can override the click handlers.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Shared.WindowSystem.Popups
{
    public class PopUp : UIElement
    {
        [SerializeField] protected Button backgroundButton = default;
        [SerializeField] private TextMeshProUGUI headerField = default;
        [SerializeField] private Button okButton = default;
        
        private Action onDeactivateCallback;

        protected override void Awake()
        {
            base.Awake();
            if (backgroundButton != null)
            {
                backgroundButton.onClick.AddListener(OnBackgroundClickedHandler);
            }
            if (okButton != null)
            {
                okButton.onClick.AddListener(OnOkClickedHandler);
            }
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (backgroundButton != null)
            {
                backgroundButton.onClick.RemoveListener(OnBackgroundClickedHandler);
            }
            if (okButton != null)
            {
                okButton.onClick.RemoveListener(OnOkClickedHandler);
            }
        }

        protected virtual void OnBackgroundClickedHandler()
        {
            Deactivate();
        }
        protected virtual void OnOkClickedHandler()
        {
            Deactivate();
        }

        public void Activate(Action onDeactivateCallback)
        {
            Activate();
            // The callback is stored after Activate returns and is not cleared, so it runs on
            // every later deactivation until another callback replaces it; a plain Activate call
            // keeps the old one.
            this.onDeactivateCallback = onDeactivateCallback;
        }
        
        protected override void OnDeactivate()
        {
            onDeactivateCallback?.Invoke();
        }

        public void SetHeaderText(string text)
        {
            headerField.text = text;
        }
        
        /// <summary>
        /// Listeners added here run together with the deactivating handler on each OK click.
        /// </summary>
        public void AddOkListener(UnityAction callback)
        { 
            if (okButton != null)
            {
                okButton.onClick.AddListener(callback);
            }
        }
    }
}
