/*
 * Asset naming the product ID that a PurchaseButton buys and checks for availability.
 */
using UnityEngine;

namespace Game.Shop.UI
{
    [CreateAssetMenu(fileName = "PurchaseButtonConfig", menuName = "Hub/Config/PurchaseButtonConfig")]
    public class PurchaseButtonConfig : ScriptableObject
    {
        public string productId;
    }
}
