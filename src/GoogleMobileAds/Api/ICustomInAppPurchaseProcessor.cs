/*
 * Handler contract that receives each processed ICustomInAppPurchase and can report its result
 * through RecordResolution.
 */
namespace GoogleMobileAds.Api
{
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Called by AdMob when an in-app purchase is processed.
        /// </summary>
        /// <param name="purchase">The ICustomInAppPurchase object that was processed.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
