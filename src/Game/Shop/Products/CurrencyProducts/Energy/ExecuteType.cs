namespace Game.Shop.Products.CurrencyProducts.Energy
{
    /// <summary>
    /// What an energy product does: AddFuel refills energy, IncreaseCap raises its limit.
    /// </summary>
    public enum ExecuteType
    {
        AddFuel,
        IncreaseCap
    }
}
