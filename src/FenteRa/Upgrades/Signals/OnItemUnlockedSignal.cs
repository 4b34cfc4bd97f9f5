/*
 * Empty signal fired each time UpgradesModel unlocks an upgrade.
 */
namespace FenteRa.Upgrades.Signals
{
    public struct OnItemUnlockedSignal
    {
    }
}
