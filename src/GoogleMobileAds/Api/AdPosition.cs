namespace GoogleMobileAds.Api
{
    // Represents a banner view specifid position.
    public enum AdPosition
    {
        Top,

        Bottom,

        TopLeft,

        TopRight,

        BottomLeft,

        BottomRight,

        Center
    }
}
