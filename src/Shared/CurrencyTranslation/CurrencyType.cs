/*
 * The currency kinds: soft, hard and energy.
 */
namespace Shared.CurrencyTranslation
{
    public enum CurrencyType
    {
        SoftCurrency,
        HardCurrency,
        Energy
    }
}
