/*
 * Currency balances by string id: add, try to remove, read, compare against an amount or price,
 * and save.
 */
namespace FenteRa.Currencies.Api
{
    public interface ICurrencyModel
    {
        void AddCurrency(string id, int amount);
        bool TryRemoveCurrency(string id, int amount);
        Currency GetCurrency(string id);
        bool IsEnough(string id, int amount);
        bool IsEnough(Currency priceCurrency);
        void Save();
    }
}
