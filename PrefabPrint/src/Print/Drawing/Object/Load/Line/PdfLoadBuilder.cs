/*
 * Stores the layer and tag layer names for a load drawing and returns the parent builder from
 * every setter, so a fluent chain can set layers and then carry on with its parent.
 */
using System;
using Common.Builders.Common;
using Common.Interfaces.Document;
using FluentPDF.Layer;
using PrefabPrint.Print.Drawing.Builder.Layer;

namespace PrefabPrint.Print.Drawing.Object.Load.Line
{
    public class PdfLoadBuilder<TBuilder> : ILayerBuilder<TBuilder>
        , ITagLayerBuilder<TBuilder>, ISetParentBuilder<TBuilder>
    {

        private TBuilder parentBuilder;

        protected string LayerName;

        protected string TagLayerName;

        public TBuilder SetLayer(string layerName)
        {
            LayerName = layerName;
            // This returns default(TBuilder) if SetParent has not been called yet, so SetParent
            // must come first in the chain.
            return parentBuilder;
        }

        public TBuilder SetTagLayer(string tagLayerName)
        {
            TagLayerName = tagLayerName;
            return parentBuilder;
        }

        public TBuilder SetParent(TBuilder parent)
        {
            parentBuilder = parent;
            return parentBuilder;
        }
    }
}
