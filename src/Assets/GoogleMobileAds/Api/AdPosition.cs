namespace GoogleMobileAds.Api
{
    // The position at which banner and smart banner ads will be placed on the screen.
    public enum AdPosition
    {
        // Top, horizontally centered.
        Top,

        // Bottom, horizontally centered.
        Bottom,

        // Top left.
        TopLeft,

        // Top right.
        TopRight,

        // Bottom left.
        BottomLeft,

        // Bottom right.
        BottomRight,

        // Centered on the screen.
        Center
    }
}
