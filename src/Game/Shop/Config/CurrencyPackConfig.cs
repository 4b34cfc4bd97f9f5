/*
 * Config asset holding the purchasable currency packs, using the generic products config with
 * CurrencyPack entries.
 */
using FenteRa.Shop.Data;
using UnityEngine;

namespace Game.Shop.Config
{
    [CreateAssetMenu(fileName = "CurrencyPackConfig", menuName = "Shop/Currency Pack Config")]
    public class CurrencyPackConfig : ProductsConfig<Game.Shop.Products.InAppProducts.CurrencyPack>
    {
    }
}
