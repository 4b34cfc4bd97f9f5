/*
 * Anything that lists its in-app products through GetAllProducts.
 */
using System.Collections.Generic;

namespace FenteRa.Shop.Data
{
    public interface IProductConfig
    {
        IEnumerable<InAppProduct> GetAllProducts();
    }
}
