namespace GoogleMobileAds.Api
{
    /// <summary>
    ///  Represents where the ad is placed on the screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Top center the screen.
        /// </summary>
        Top,

        /// <summary>
        /// Bottom center of the screen.
        /// </summary>
        Bottom,

        /// <summary>
        /// Top Left of the screen.
        /// </summary>
        TopLeft,

        /// <summary>
        /// Top right of the screen.
        /// </summary>
        TopRight,

        /// <summary>
        /// Bottom left of the screen.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Bottom right of the screen.
        /// </summary>
        BottomRight
    }
}
