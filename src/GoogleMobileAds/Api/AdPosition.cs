namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Defines values for positioning banners relative to the screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// A banner positioned at the top of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// A banner positioned at the bottom of the screen.
        /// </summary>
        Bottom,

        /// <summary>
        /// A banner positioned at the top-left corner of the screen.
        /// </summary>
        TopLeft,

        /// <summary>
        /// A banner positioned at the top-right corner of the screen.
        /// </summary>
        TopRight,

        /// <summary>
        /// A banner positioned at the bottom-left corner of the screen.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// A banner positioned at the bottom-right corner of the screen.
        /// </summary>
        BottomRight,

        /// <summary>
        /// A banner positioned at the center of the screen.
        /// </summary>
        Center
    }
}
