using System.Collections.Generic;

namespace Domain.Converter.StruXML
{
    /// <summary>
    /// The type parameter is covariant, so a converter of a derived type can serve where a
    /// converter of its base type is expected.
    /// </summary>
    public interface IEnumerableConverter<out T>
    {
        /// <summary>
        /// Converts Class to collection.
        /// </summary>
        /// <returns>IEnumerable</returns>
        IEnumerable<T> Convert();
    }
}
