/*
 * Describes an internal PDF layer named from a generated index and creates it on the canvas when
 * asked. The index comes from a shared counter when the object is made, and the name is derived
 * from it. AddLayerToPdf then builds the layer, applying the view and print flags.
 */
using FluentPDF.Canvas;
using FluentPDF.Common;
using iText.Kernel.Pdf.Layer;

namespace FluentPDF.Layer.JavaScript
{
    internal class JavaScriptLayer
    {
        private readonly ICanvasBuilderFacade canvas;
        private readonly string layerName;
        /// <summary>
        /// Field initialisers run before the constructor body, so the index is ready when the name
        /// is built there.
        /// </summary>
        private readonly int layerIndex = Conversion.LastPageCanvasLayerIndexCounter.GetLayerIndex();
        protected string LayerName;
        protected bool IsHiddenInView;
        protected bool NotPrintedLayer;

        protected string Reference;

        public JavaScriptLayer(ICanvasBuilderFacade canvas)
        {
            this.canvas = canvas;
            // For example, index 3 gives the name "'~3".
            layerName = $"'~{layerIndex}";
        }

        public string GetReferenceName()
        {
            // Reference is only read in this class.
            return Reference;
        }

        public string GetName()
        {
            return layerName;
        }

        public int GetLayerIndex()
        {
            return layerIndex;
        }

        public void AddLayerToPdf()
        {
            var buildLayer = canvas.Layer
                                   .Name(layerName);

            if (IsHiddenInView)
            {
                buildLayer.HideInView();
            }
            
            if (NotPrintedLayer)
            {
                buildLayer.DoNotPrintLayer();
            }

            // Called every time, unlike the two flag-driven calls above.
            buildLayer.HideInLayers();
            buildLayer.Build();
        }
    }
}
