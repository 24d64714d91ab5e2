namespace GoogleMobileAds.Api
{
    // The position of the banner ad.
    public enum AdPosition
    {
        /// <summary>
        /// Top and Bottom have no left or right part, unlike the corner values.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }
}
