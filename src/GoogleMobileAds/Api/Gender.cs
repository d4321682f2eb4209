namespace GoogleMobileAds.Api
{
    // Specifies a user's gender.
    public enum Gender
    {
        Unknown,  // A gender of unknown.

        Male,  // A male gender.

        Female  // A female value.
    }
}
