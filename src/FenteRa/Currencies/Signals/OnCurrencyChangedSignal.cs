namespace FenteRa.Currencies.Signals
{
    /// <summary>
    /// Carries the changed balance itself, not the amount added or removed.
    /// </summary>
    public struct OnCurrencyChangedSignal
    {
        public Currency currency;
    }
}
