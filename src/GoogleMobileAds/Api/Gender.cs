using UnityEngine;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents Gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// represents a gender which is unknown.
        /// </summary>
        Unknown,

        /// <summary>
        /// Represents Male.
        /// </summary>
        Male,

        /// <summary>
        /// Represents Female.
        /// </summary>
        Female,
    }
}
