namespace Common.Interfaces.Geometry {

    /// <summary>
    /// Offset builder interface
    /// </summary>
    /// <typeparam name="TBuilder"></typeparam>
    public interface IOffsetBuilder<out TBuilder> {

        #region | Interface |

        /// <summary>
        /// Set the offset value
        /// </summary>
        /// <param name="offset"></param>
        /// <returns></returns>
        TBuilder SetOffset(double offset);

        #endregion

    }

}
