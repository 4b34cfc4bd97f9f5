/*
 * Config asset holding the in-app products that grant unlimited energy.
 */
using FenteRa.Shop.Data;
using UnityEngine;

namespace Game.Shop.Config
{
    [CreateAssetMenu(fileName = "UnlimitedEnergyIAPConfig", menuName = "Shop/UnlimitedEnergyIAPConfig")]
    public class UnlimitedEnergyIAPConfig : ProductsConfig<Game.Shop.Products.InAppProducts.UnlimitedEnergy>
    {
    }
}
