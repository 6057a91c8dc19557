using System.ComponentModel;

namespace FluentPDF.Common
{
    /// <summary>
    /// Base interface. Hides the Equals, GetHashCode, GetType and ToString methods from IntelliSense. (Not having them would force all sub-interfaces to implement them).
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IFluentInterface
    {
        #region Methods

        /// <summary>
        ///  Gets the Type of the current instance.
        /// </summary>
        /// <returns>
        ///  A System.Type object representing the exact runtime type of the current
        ///  instance.
        /// </returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        new System.Type GetType();

        #endregion
    }
}
