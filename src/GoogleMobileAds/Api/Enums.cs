/*
 * Shared enums used by the ad client interfaces. They cover where a banner is anchored on screen,
 * the gender value used for ad targeting, and the single native ad format that loaders can
 * request.
 */
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents an Banner ad position.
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

    /// <summary>
    /// Specifies the gender of the client for targeting purpose.
    /// Used in conjunction with <see cref="GoogleMobileAds.Api.AdRequest.Builder"/>.
    /// </summary>

    public enum Gender
    {
        Unknown,
        Male,
        Female,
    }

    /// <summary>
    /// Represents a native ad format.
    /// </summary>
    public enum NativeAdType
    {
        CustomTemplate
    }
}
