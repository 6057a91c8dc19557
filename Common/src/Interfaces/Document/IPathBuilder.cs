/*
 * Fluent step that sets a path string and returns TBuilder.
 */
namespace Common.Interfaces.Document {

    public interface IPathBuilder<out TBuilder> {

        #region | Interface |

        TBuilder SetPath(string path);

        #endregion

    }

}
