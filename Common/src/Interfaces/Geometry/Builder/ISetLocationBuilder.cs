using Common.Geometry;

namespace Common.Interfaces.Geometry.Builder {

    /// <summary>
    /// Fluent step that sets a location; the point type may be a 2D point or any type derived from
    /// it.
    /// </summary>
    public interface ISetLocationBuilder<out TBuilder, in TValue> where TValue : Point2D {

        #region | Interface |

        /// <summary>
        /// Set the location value.
        /// </summary>
        /// <param name="location"></param>
        /// <returns></returns>
        TBuilder SetLocation(TValue location);

        #endregion

    }

}
