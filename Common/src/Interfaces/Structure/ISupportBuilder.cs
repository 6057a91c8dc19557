using Common.InversionOfControl.FluentAPI;

namespace Common.Interfaces.Structure {

    /// <summary>
    /// Support builder interface
    /// </summary>
    /// <typeparam name="TReturn"></typeparam>
    public interface ISupportBuilder<out TReturn> : IFluentInterface {

        #region | Interface |

        /// <summary>
        /// Is the beam element a support
        /// </summary>
        /// <param name="isSupport"></param>
        /// <returns></returns>
        TReturn IsSupport(bool isSupport);

        #endregion

    }

}
