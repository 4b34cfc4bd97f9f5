using FenteRa.Api;
using FenteRa.Shop.Data;
using UnityEngine;
using UnityEngine.UI;

namespace Game.Shop.UI
{
    /// <summary>
    /// Button that buys one product. It hides its button while that product is unavailable.
    /// </summary>
    public class PurchaseButton : MonoBehaviour
    {
        [SerializeField] private PurchaseButtonConfig config;
        [SerializeField] private Button button;

        public string ProductId => config.productId;

        private void Awake()
        {
            button.onClick.AddListener(TryPurchase);
        }
        
        private void OnDestroy()
        {
            button.onClick.RemoveListener(TryPurchase);
        }

        /// <summary>
        /// Availability is checked on each enable, not while the button stays visible. Only the
        /// button is hidden, so this object stays active and checks again when next enabled.
        /// </summary>
        private void OnEnable()
        {
            button.gameObject.SetActive(MApi.Economy.IsProductAvailable(config.productId));
        }

        private void TryPurchase()
        {
            MApi.Economy.BuyProduct(config.productId);
        }
    }
}
