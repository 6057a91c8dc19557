using FluentPDF.Canvas;
using FluentPDF.Common;

namespace FluentPDF.Layer
{
    /// <summary>
    /// Sets visibility options and a parent for a layer, then Build returns to the canvas.
    /// </summary>
    public interface ILayerBuilder : IFluentInterface
    {
        /// <summary>
        /// If peoples want to print, they can click to show or the OCG
        /// </summary>
        /// <returns></returns>
        ILayerBuilder HideInView();
        /// <summary>
        /// Keeps the layer out of the layer list.
        /// </summary>
        ILayerBuilder HideInLayers();
        ILayerBuilder DoNotPrintLayer();
        /// <summary>
        /// Nests this layer under the layer that already has the given name.
        /// </summary>
        ILayerBuilder AddAsChildToLayerWithName(string parentLayerName);
        ICanvasBuilderFacade Build();
    }
}
