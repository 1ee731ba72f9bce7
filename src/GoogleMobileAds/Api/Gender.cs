namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Specifies the gender demographic for users.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Specifies that gender is not set.
        /// </summary>
        Unknown,

        /// <summary>
        /// Specifies that the user is male.
        /// </summary>
        Male,

        /// <summary>
        /// Specifies that the user is female.
        /// </summary>
        Female
    }
}
