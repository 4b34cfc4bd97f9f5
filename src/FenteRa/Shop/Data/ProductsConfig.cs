/*
 * Config bases whose product list is serialized on the typed subclass and handed out as the base
 * InAppProduct type.
 */
using System.Collections.Generic;
using SELNOMEX.Utils.Configs.API;
using UnityEngine;

namespace FenteRa.Shop.Data
{
    /// <summary>
    /// Base of the configs whose products the purchase model sells.
    /// </summary>
    public abstract class ProductsConfig : AbstractConfig, IProductConfig
    {
        public abstract IEnumerable<InAppProduct> GetAllProducts();
    }

    public abstract class ProductsConfig<T> : ProductsConfig where T : InAppProduct
    {
        [SerializeField] private List<T> products = new List<T>();

        public List<T> Products => products;

        public override IEnumerable<InAppProduct> GetAllProducts()
        {
            // List<T> converts to IEnumerable<InAppProduct> by covariance, since T is an
            // InAppProduct. The list itself is returned, not a copy.
            return products;
        }
    }
}
