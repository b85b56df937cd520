/*
 * Completed purchase passed to ProcessCompletedInAppPurchase, exposing its product ID and a call
 * that finishes it.
 */
namespace GoogleMobileAds.Api
{
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets the product ID of the in-app purchase.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Tells the AdMob plugin to finish the purchase.
        /// </summary>
        void FinishPurchase();
    }
}
