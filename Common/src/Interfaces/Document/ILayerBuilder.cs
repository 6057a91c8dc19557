/*
 * Fluent step that names the layer as a string and returns TBuilder.
 */
namespace Common.Interfaces.Document {

    public interface ILayerBuilder<out TBuilder> {

        #region | Interface |

        TBuilder SetLayer(string layerName);

        #endregion

    }

}
