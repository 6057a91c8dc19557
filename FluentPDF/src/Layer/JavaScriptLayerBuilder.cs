using System;
using FluentPDF.Canvas;
using FluentPDF.Common;
using FluentPDF.Layer.JavaScript;

namespace FluentPDF.Layer
{
    internal class JavaScriptLayerBuilder : JavaScriptLayer, IReferenceName, IFluentInterface, IJavaScriptLayerBuilder
    {
        private readonly ICanvasBuilderFacade facade;
        private readonly LayerService layerService;

        internal JavaScriptLayerBuilder(ICanvasBuilderFacade facade, LayerService layerService) : base(facade)
        {
            this.facade = facade;
            this.layerService = layerService;
        }

        public IJavaScriptLayerBuilder ReferenceName(string referenceName)
        {
            Reference = referenceName;
            return this;
        }

        public IJavaScriptLayerBuilder HideInView()
        {
            IsHiddenInView = true;
            return this;
        }

        public IJavaScriptLayerBuilder DoNotPrintLayer()
        {
            NotPrintedLayer = true;
            return this;
        }

        public ICanvasBuilderFacade Build()
        {
            layerService.AddLayer(this);
            return facade;
        }

        Type IFluentInterface.GetType()
        {
            return GetType();
        }
    }
}
