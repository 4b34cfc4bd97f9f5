namespace FenteRa.Upgrades.Signals
{
    /// <summary>
    /// Raised when an upgrade was refused for lack of currency.
    /// </summary>
    public struct ItemUnaffordableSignal
    {
    }
}
