/*
 * Screen anchor positions used by the ad view overloads that take no pixel coordinates.
 */
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the location at which to position a BannerView.
    /// </summary>
    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center,
    }
}
