using Shared.CurrencyTranslation;

namespace HUB.Scripts.Widgets.SpriteTexts
{
    /// <summary>
    /// A text led by the sprite named after a currency type.
    /// </summary>
    public class CurrencyTextWithSprite : TextWithSprite
    {
        public void SetCurrencySpriteType(CurrencyType type)
        {
            sprite = type.ToString();
            Refresh();
        }
    }
}
