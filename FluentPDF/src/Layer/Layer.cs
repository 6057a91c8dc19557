using System.Collections.Generic;
using iText.Kernel.Pdf.Layer;

namespace FluentPDF.Layer
{
    internal class Layer
    {
        private readonly LayerService layerService;

        protected string LayerName;
        private PdfLayer layer;
        protected string ParentLayerName;
        protected bool IsHiddenInView;
        protected bool IsHiddenOnPanel;
        protected bool NotPrintedLayer;
        private bool isBuild;

        private readonly List<Layer> childLayers = new List<Layer>();

        public Layer(LayerService layerService)
        {
            this.layerService = layerService;
        }

        internal string GetName()
        {
            return LayerName;
        }

        internal PdfLayer GetPdfLayer()
        {
            if (!isBuild)
            {
                AddLayerToPdf();
            }

            return layer;
        }

        private void AddChild(Layer childLayer)
        {
            if (!IsBuild())
            {
                AddLayerToPdf();
            }

            childLayers.Add(childLayer);

            if (isBuild)
                layer.AddChild(childLayer.layer);
        }

        internal bool IsLayerVisible()
        {
            return !IsHiddenInView;
        }

        internal Layer GetParent()
        {
            return layerService.GetLayerWithName(ParentLayerName);
        }

        internal bool IsBuild()
        {
            return isBuild;
        }

        public void AddLayerToPdf()
        {
            if (isBuild)
            {
                return;
            }

            layer = new PdfLayer(LayerName, layerService.GetPdfCanvas().GetDocument());

            if (IsHiddenInView)
            {
                layer.SetView(false);
            }

            if (IsHiddenOnPanel)
            {
                layer.SetOnPanel(false);
            }

            if (NotPrintedLayer)
            {
                layer.SetPrint("ToolTips", false);
            }

            if (!string.IsNullOrEmpty(ParentLayerName))
                layerService.GetLayerWithName(ParentLayerName)?.AddChild(this);

            isBuild = true;

            // dirty hack to add layer to file
            layerService.BeginLayer(LayerName);
            layerService.EndLayer();
        }
    }
}
