/*
 * Links a button click to a TextsDictionary, showing either a random text or the next text for one
 * fixed key. Awake falls back to a Button on the same object when none is assigned and subscribes
 * only if a button is found. OnDestroy removes the listener under the same check.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game.UI.Widgets.TextDialogues
{
    public class TextsDictionaryButtonTrigger : MonoBehaviour
    {
        [SerializeField] private TextsDictionary textsDictionary;
        [SerializeField] private Button button;
        [SerializeField] private string keyToTrigger;
        
        [SerializeField] private bool setRandom;

        private void Awake()
        {
            if (button == null)
                button = GetComponent<Button>();

            if (button != null)
                button.onClick.AddListener(OnClickedHandler);
        }

        private void OnDestroy()
        {
            if (button != null)
                button.onClick.RemoveListener(OnClickedHandler);
        }

        private void OnClickedHandler()
        {
            if (setRandom)
                textsDictionary.SetRandom(keyToTrigger);
            else
                textsDictionary.SetNext(keyToTrigger);
        }
    }
}
