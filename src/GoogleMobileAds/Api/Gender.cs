namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Unknown is 0, so it is the default value of Gender.
    /// </summary>
    public enum Gender
    {
        Unknown = 0, // Indicates that the user's gender is unknown.
        Male = 1, // Indicates that the user's gender is male.
        Female = 2, // Indicates that the user's gender is female.
    }
}
