/*
 * Energy product paid in currency that either refills energy or raises the energy limit by one,
 * logging the spend to analytics.
 */
using Core;
using Core.Application;

namespace Game.Shop.Products.CurrencyProducts.Energy
{
    [System.Serializable]
    public class EnergyCurrencyProduct : CurrencyProducts.CurrencyProduct
{
    public ExecuteType executeType;

    public override void Execute()
    {
        // Any executeType other than AddFuel is handled as a limit extension.
        if (executeType == ExecuteType.AddFuel)
        {
            Analytics.ShopRefillFuel(fromCurrency.amount);
            App.Energy.FillEnergy();
        }
        else
        {
            Analytics.ShopMoreMaxFuel(fromCurrency.amount);
            App.Energy.ExtendEnergyLimit(1);
        }
    }

    protected override void OnFailed()
    {
        // Failures are logged with zero spent, using the same branch choice as Execute.
        if (executeType == ExecuteType.AddFuel)
        {
            Analytics.ShopRefillFuel(0);
        }
        else
        {
            Analytics.ShopMoreMaxFuel(0);
        }
    }
}
}
