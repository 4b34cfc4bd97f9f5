/*
 * Tech page of the main scroll: each time it is selected it logs a show event and sets a random
 * text from the dictionary under techGuyTextsKey.
 */
using Game.UI.Widgets.TextDialogues;
using UnityEngine;

namespace HUB.Scripts.Panels.MainMenu
{
    public class TechSubpanel : MonoBehaviour, IScrollSnapElement
    {
        [SerializeField] private TextsDictionary textsDictionary;
        [SerializeField] private string techGuyTextsKey;
        
        public void OnScrollSnapElementSelected()
        {
            Core.Analytics.TechShow();
            textsDictionary.SetRandom(techGuyTextsKey);
        }
    }
}
