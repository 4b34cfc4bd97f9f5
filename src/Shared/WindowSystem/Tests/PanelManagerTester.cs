/*
 * Debug helper that drives the PanelManager on the same object from the keyboard: the right arrow
 * opens the next panel in hierarchy order, and the left arrow reopens the previously active panel.
 */
using UnityEngine;

namespace Shared.WindowSystem.Tests
{
    public class PanelManagerTester : MonoBehaviour
    {
        private PanelManager panelManager;

        void Awake()
        {
            panelManager = GetComponent<PanelManager>();
        }

        void Update()
        {
            if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                panelManager.OpenNext();
            }

            if (Input.GetKeyDown(KeyCode.LeftArrow))
            {
                panelManager.OpenPrevious();
            }
        }
    }
}
