/*
 * Serializable id and amount pair, used both as a stored balance and as a price such as a continue
 * cost.
 */
using System;

namespace FenteRa.Currencies
{
    [Serializable]
    public class Currency
    {
        public string id;
        public int amount;

        public Currency(string id, int amount)
        {
            this.id = id;
            this.amount = amount;
        }

        public Currency()
        {
        }

        public override string ToString()
        {
            return $"{id} {amount}";
        }
    }
}
