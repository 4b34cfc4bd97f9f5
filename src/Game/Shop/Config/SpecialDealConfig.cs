/*
 * Config of special deals that picks the one offered at the player's current level.
 */
using System.Linq;
using Game.Shop.Products.InAppProducts;
using FenteRa.Api;
using FenteRa.Shop.Data;
using UnityEngine;

namespace Game.Shop.Config
{
    [CreateAssetMenu(fileName = "SpecialDealConfig", menuName = "Shop/Special Deal Config")]
    public class SpecialDealConfig : ProductsConfig<SpecialDeal>
    {
        public SpecialDeal GetCurrent()
        {
            var playerLevel = MApi.Leveling.GetCurrentLevel();
            // The first deal whose level range contains the level wins, so overlapping ranges
            // resolve by list order; returns null when no range matches.
            return Products.FirstOrDefault(x => x.levelRange.IsInRange(playerLevel));
        }
    }
}
