namespace GoogleMobileAds.Api
{
    using System;
    using GoogleMobileAds.Common;

    /// <summary>
    /// Enum representing an ad request's gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, which is the default value of an unset Gender field.
        /// </summary>
        Unknown = 0,
        Male = 1,
        Female = 2
    }
}
