/*
 * Ad request gender values; Unknown is zero, the enum's default.
 */
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the gender demographics information to apply to an AdRequest.
    /// </summary>
    public enum Gender
    {
        Unknown = 0,
        Male = 1,
        Female = 2,
    }
}
