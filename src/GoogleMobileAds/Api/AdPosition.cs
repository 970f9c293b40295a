using UnityEngine;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents a location within its parent layout.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Top of the parent, horizontally centered.
        /// </summary>
        Top,

        /// <summary>
        /// Bottom of the parent, horizontally centered.
        /// </summary>
        Bottom,

        /// <summary>
        /// Left side of both the top and bottom of the parent.
        /// </summary>
        TopLeft,

        /// <summary>
        /// Right side of both the top and bottom of the parent.
        /// </summary>
        TopRight,

        /// <summary>
        /// Left side of the bottom of the parent.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Right side of the bottom of the parent.
        /// </summary>
        BottomRight,

        /// <summary>
        /// Center of the parent.
        /// </summary>
        Center
    }
}
