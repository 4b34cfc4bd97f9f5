/*
 * Shows a float as text in the current culture's default format.
 */
using TMPro;
using UnityEngine;

namespace HUB.Scripts.Widgets.Value
{
    public class ValueWidget : MonoBehaviour
    {
        [SerializeField] private TextMeshProUGUI valueText;

        public void SetValue(float value)
        {
            valueText.text = value.ToString();
        }
    }
}
