using System;

namespace FenteRa.Currencies {
    /// <summary>
    /// One config entry naming a currency that CurrencyData must hold.
    /// </summary>
    [Serializable]
    public class CurrencyTemplate {
        public string id;
    }
}
