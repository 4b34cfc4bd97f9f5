/*
 * In-app product whose Execute switches the energy system to unlimited.
 */
using Core.Application;
using FenteRa.Shop.Data;

namespace Game.Shop.Products.InAppProducts
{
    [System.Serializable]
    public class UnlimitedEnergy : InAppProduct
    {
        public override void Execute()
        {
            App.Energy.SetUnlimited();
        }
    }
}
