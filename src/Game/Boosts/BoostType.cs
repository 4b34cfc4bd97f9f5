/*
 * Six boost kinds, with Score as the default zero value.
 */
namespace Game.Boosts
{
    public enum BoostType
    {
        Score,
        Damage,
        Magnet,
        Nitro,
        Health,
        Portal
    }
}
