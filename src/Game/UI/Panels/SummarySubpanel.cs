/*
 * Base for summary subpanels. By default each can be shown, and skipping does nothing unless
 * overridden.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game.UI.Panels
{
    public abstract class SummarySubpanel : MonoBehaviour
    {
        public virtual bool CanBeShown() => true;

        public virtual void OnPanelSkipped() { }
    }
}
