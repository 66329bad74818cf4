namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A position on screen to place views based on common screen alignments.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// On the top edge of the screen, horizontally centered.
        /// </summary>
        Top,

        /// <summary>
        /// On the bottom edge of the screen, horizontally centered.
        /// </summary>
        Bottom,

        /// <summary>
        /// In the upper-left corner of the screen.
        /// </summary>
        TopLeft,

        /// <summary>
        /// In the upper-right corner of the screen.
        /// </summary>
        TopRight,

        /// <summary>
        /// In the lower-left corner of the screen.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// In the lower-right corner of the screen.
        /// </summary>
        BottomRight,

        /// <summary>
        /// Horizontally and vertically centered in the screen.
        /// </summary>
        Center,
    }
}
