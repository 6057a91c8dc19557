using System;

namespace FluentPDF.Enum
{
    /// <summary>
    /// None is 0, so default(OCGVisibilityPolicy) means no policy; the other values are explicit.
    /// </summary>
    public enum OCGVisibilityPolicy
    {
        /// <summary>
        /// Keep the explicit numbers stable, since code may depend on these values.
        /// </summary>
        None = 0,
        /// <summary>
        /// If all are on, set to visible
        ///</summary>
        AllOn = 1,
        /// <summary>
        /// If one is on, set to visible
        /// </summary>
        AnyOn = 2,
        /// <summary>
        /// If one is off, set to visible
        /// </summary>
        AnyOff = 3,
        /// <summary>
        /// If all are off, set to visible
        /// </summary>
        AllOff = 4
    }
}
