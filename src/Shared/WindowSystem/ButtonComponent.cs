/*
 * Base class that fetches its object's required Button on first access and then reuses the cached
 * reference.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Shared.WindowSystem
{
    [RequireComponent(typeof(Button))]
    public class ButtonComponent : MonoBehaviour
    {
        private Button button;
        protected Button Button => 
            button != null
                ? button
                : button = GetComponent<Button>();
    }
}
