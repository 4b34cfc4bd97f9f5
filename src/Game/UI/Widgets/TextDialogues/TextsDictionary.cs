/*
 * Fills the TextMeshPro text on its own object from a TextsDictionaryConfig, by key, either in
 * turn or at random. Both paths go through SetTextValue, which converts escaped line breaks and
 * raises OnChanged only when the shown text actually changes. With randomOnEnable set, each enable
 * shows a random text from a random key.
 */
using System;
using Core.Extensions;
using DG.Tweening;
using Game.UI.TextDialogues;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

namespace Game.UI.Widgets.TextDialogues
{
    public class TextsDictionary : MonoBehaviour
    {
        [SerializeField] private TextsDictionaryConfig config;

        [SerializeField] private bool randomOnEnable;
        
        public UnityEvent OnChanged;
        
        private TextMeshProUGUI text;
        /// <summary>
        /// Fetches the component on first read and caches it. Unity's overloaded null check makes
        /// it fetch again if the cached component has been destroyed.
        /// </summary>
        public TextMeshProUGUI Text
        {
            get
            {
                if (text == null) text = GetComponent<TextMeshProUGUI>();
                return text;
            }
        }

        public void SetNext(string key)
        {
            SetTextValue(config.GetNext(key));
        }

        public void SetRandom(string key)
        {
            SetTextValue(config.GetRandom(key));
        }
        
        [ContextMenu("Random")]
        public void Random()
        {
            SetRandom(config.keyTextPairs.PickRandom().key);
        }

        private void SetTextValue(string value)
        {
            // Turns escaped "\n" sequences from serialized data into real line breaks, before the
            // comparison, so the same text is not reapplied.
            value = value.Replace("\\n", "\n");
            if (Text.text == value) return;
            
            Text.text = value;
            OnChanged?.Invoke();
        }

        private void OnEnable()
        {
            if (randomOnEnable) Random();
        }
    }
}
