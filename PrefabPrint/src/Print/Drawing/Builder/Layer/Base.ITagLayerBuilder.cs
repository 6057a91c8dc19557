/*
 * Fluent builder step that sets a tag layer by name and returns the builder type.
 */
namespace PrefabPrint.Print.Drawing.Builder.Layer {
    public interface ITagLayerBuilder<out TBuilder> {

	    TBuilder SetTagLayer(string tagLayerName);
    }
}
