namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Every position has an explicit number. Keep existing values and give any new entry an unused
    /// one.
    /// </summary>
    public enum AdPosition
    {
        Top = 0, // Displays the ad at the top of the screen.
        Bottom = 1, // Displays the ad at the bottom of the screen.
        TopLeft = 2, // Displays the ad at the top-left corner of the screen.
        TopRight = 3, // Displays the ad at the top-right corner of the screen.
        BottomLeft = 4, // Displays the ad at the bottom-left corner of the screen.
        BottomRight = 5, // Displays the ad at the bottom-right corner of the screen.
        Center = 6, // Displays the ad at the center of the screen.
    }
}
