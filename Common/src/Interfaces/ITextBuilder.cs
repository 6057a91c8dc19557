using Common.InversionOfControl.FluentAPI;

namespace Common.Interfaces {

    /// <summary>
    /// Interface for building a log message.
    /// </summary>
    /// <typeparam name="TBuilder">Class type for fluent interface.</typeparam>
    public interface ITextBuilder<out TBuilder>
        : IFluentInterface {

        #region | Interfaces |

        /// <summary>
        /// Each call appends and returns the builder so calls can be chained.
        /// </summary>
        TBuilder Text(string text);
        /// <summary>
        /// Numbers are appended through their own overload instead of being formatted by the
        /// caller.
        /// </summary>
        TBuilder Text(double value);

        #endregion

    }

}
