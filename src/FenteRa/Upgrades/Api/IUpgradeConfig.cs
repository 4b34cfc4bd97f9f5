/*
 * Read-only view of an upgrade: its id and current zero-based level.
 */
namespace FenteRa.Upgrades.Api
{
    public interface IUpgradeConfig
    {
        string UpgradeID { get; }
        int CurrentLevel { get; }
    }
}
