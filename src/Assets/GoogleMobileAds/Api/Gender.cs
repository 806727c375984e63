namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Unknown is listed first, so it is the default value.
    /// </summary>
    public enum Gender
    {
        Unknown, // The user's gender is unknown.
        Male, // The user's gender is male.
        Female // The user's gender is female.
    };
}
