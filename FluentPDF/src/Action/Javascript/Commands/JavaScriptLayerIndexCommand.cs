/*
 * Resolves one layer reference name to its JavaScript layer index, giving -1 when the layer
 * service returns no layer, and emits that number as command text.
 */
using FluentPDF.Layer;

namespace FluentPDF.Action.Javascript.Commands
{
    internal class JavaScriptLayerIndexCommand : IJavaScriptCommand
    {
        private readonly LayerService layerService;
        private readonly string layerName;

        public JavaScriptLayerIndexCommand(LayerService layerService, string layerName)
        {
            this.layerService = layerService;
            this.layerName = layerName;
        }

        public string GetCommand()
        {
            return GetLayerIndex().ToString();
        }

        public bool LayerPageArrayUsed()
        {
            return false;
        }

        /// <summary>
        /// The lookup happens on every call rather than at construction, so the result reflects the
        /// layer service at output time.
        /// </summary>
        public int GetLayerIndex()
        {
            var layer = layerService.GetJavaScriptLayerWithReferenceName(layerName);
            if (layer == null)
                return -1;

            return layer.GetLayerIndex();
        }
    }
}
