/*
 * Adds layer names singly or from a sequence, chaining, then IBuilder yields an
 * ICanvasBuilderFacade.
 */
using FluentPDF.Canvas;
using FluentPDF.Common;
using System.Collections.Generic;

namespace FluentPDF.Layer.Membership
{
    public interface IAddLayerBuilder : IBuilder<ICanvasBuilderFacade>, IFluentInterface
    {
        IAddLayerBuilder AddLayer(string layerName);
        IAddLayerBuilder AddLayers(IEnumerable<string> layerNames);
    }
}
