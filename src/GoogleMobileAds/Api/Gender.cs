namespace GoogleMobileAds.Api
{
    // Provides extra information to ad networks for better ad targeting.
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, so it is the default for an unset Gender.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
