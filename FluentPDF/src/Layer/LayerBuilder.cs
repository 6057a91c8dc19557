using System;
using FluentPDF.Canvas;
using FluentPDF.Common;
using FluentPDF.Layer.JavaScript;
using FluentPDF.Layer.Membership;

namespace FluentPDF.Layer
{
    internal class LayerBuilder : Layer, ILayerTypeBuilder, INameBuilder<ILayerBuilder>, IFluentInterface, ILayerBuilder
    {
        private readonly ICanvasBuilderFacade facade;
        private readonly LayerService layerService;

        internal LayerBuilder(ICanvasBuilderFacade facade, LayerService layerService) : base(layerService)
        {
            this.facade = facade;
            this.layerService = layerService;
        }

        public ILayerBuilder Name(string layerName)
        {
            this.LayerName = layerName;
            return this;
        }

        public INameBuilder<global::FluentPDF.Layer.Membership.ILayerMembershipBuilder> AddLayerMembership()
        {
            return new LayerMembershipBuilder(facade, layerService);
        }

        public IReferenceName AddJavaScriptLayer()
        {
            return new JavaScriptLayerBuilder(facade, layerService);
        }

        public bool Exists(string layerName)
        {
            return layerService.Exists(layerName);
        }

        public ILayerBuilder HideInView()
        {
            IsHiddenInView = true;
            return this;
        }

        public ILayerBuilder HideInLayers()
        {
            IsHiddenOnPanel = true;
            return this;
        }

        public ILayerBuilder DoNotPrintLayer()
        {
            NotPrintedLayer = true;
            return this;
        }

        public ILayerBuilder AddAsChildToLayerWithName(string parentLayerName)
        {
            this.ParentLayerName = parentLayerName;
            return this;
        }

        public ICanvasBuilderFacade Build()
        {
            if (string.IsNullOrEmpty(LayerName))
            {
                return facade;
            }

            layerService.AddLayer(this);
            return facade;
        }

        Type IFluentInterface.GetType()
        {
            return GetType();
        }
    }
}
