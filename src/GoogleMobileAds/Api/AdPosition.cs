namespace GoogleMobileAds.Api
{
    // Defines possible ad position on the screen overlays.
    public enum AdPosition
    {
        /// <summary>
        /// Member order sets the int values: Top is 0, Center is 6.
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
