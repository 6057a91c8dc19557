namespace Common.Interfaces.Common {

    /// <summary>
    /// Fluent interface with the ability to clear the object
    /// </summary>
    /// <typeparam name="TBuilder">Object to return</typeparam>
    public interface IClear<out TBuilder> {

        #region | Interface |

        /// <summary>
        /// Clear the object 
        /// </summary>
        /// <returns></returns>
        TBuilder Clear();

        #endregion

    }

}
