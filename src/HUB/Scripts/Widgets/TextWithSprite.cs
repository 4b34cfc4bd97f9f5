using TMPro;
using UnityEngine;

namespace HUB.Scripts.Widgets
{
    /// <summary>
    /// A text on this object led by a sprite of the TextMeshPro sprite asset; the values fill the
    /// format, e.g. "{0}" with 50 and sprite "HardCurrency" gives &lt;sprite name="HardCurrency"&gt; 50.
    /// </summary>
    public class TextWithSprite : MonoBehaviour
    {
        [SerializeField] protected string sprite;
        [SerializeField] private string format = "{0}";

        private object[] values = { "" };
        private TextMeshProUGUI text;

        private TextMeshProUGUI Text => text == null ? text = GetComponent<TextMeshProUGUI>() : text;

        public void SetTextValue(string value)
        {
            SetTextValue(new object[] { value });
        }

        public void SetTextValue(object[] newValues)
        {
            values = newValues;
            Refresh();
        }

        protected void Refresh()
        {
            var spriteTag = string.IsNullOrEmpty(sprite) ? "" : $"<sprite name=\"{sprite}\"> ";
            Text.text = spriteTag + string.Format(format, values);
        }
    }
}
