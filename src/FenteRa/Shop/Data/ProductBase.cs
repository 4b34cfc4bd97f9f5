using System;
using UnityEngine;

namespace FenteRa.Shop.Data
{
    /// <summary>
    /// A shop offer: Buy pays for it, Execute grants it.
    /// </summary>
    [Serializable]
    public abstract class ProductBase
    {
        public string title;
        public string description;
        public Sprite graphics;

        public abstract string Price { get; }

        public abstract void Buy();

        public abstract void Execute();
    }
}
