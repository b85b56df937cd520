/*
 * A purchase handed to a custom processor: it exposes the product ID and takes back the outcome as
 * a PurchaseResolutionType.
 */
namespace GoogleMobileAds.Api
{
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets the product ID of the in-app purchase.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Let AdMob know how the in-app purchase resolution went.
        /// </summary>
        /// <param name="resolution">The value representing the
        /// resolution status.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
