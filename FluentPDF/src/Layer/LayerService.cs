using System.Collections.Generic;
using System.Linq;
using FluentPDF.Layer.JavaScript;
using FluentPDF.Layer.Membership;
using iText.Kernel.Pdf.Canvas;
using iText.Kernel.Pdf.Layer;

namespace FluentPDF.Layer
{
    internal class LayerService
    {
        private readonly List<Layer> layers = new List<Layer>();
        private readonly List<JavaScriptLayer> javaScriptLayers = new List<JavaScriptLayer>();
        private readonly List<LayerMemberShip> layerMemberShips = new List<LayerMemberShip>();

        private bool layerIsStarted;
        private PdfCanvas pdfCanvas;

        internal bool Exists(string layerName)
        {
            if (layers.Any(x => x.GetName() == layerName))
            {
                return true;
            }

            return layerMemberShips.Any(x => x.GetName() == layerName);
        }

        internal LayerService AddLayer(Layer layer)
        {
            layers.Add(layer);
            return this;
        }

        internal LayerService AddLayer(JavaScriptLayerBuilder layer)
        {
            if (javaScriptLayers.All(x => x.GetReferenceName() != layer.GetReferenceName()))
                javaScriptLayers.Add(layer);

            return this;
        }

        internal LayerService AddLayerMembership(LayerMemberShip layerMemberShip)
        {
            layerMemberShips.Add(layerMemberShip);
            return this;
        }

        internal Layer GetLayerWithName(string name)
        {
            var layer = layers.FirstOrDefault(x => x.GetName() == name);
            if (layer != null)
                return layer;

            var layerAppliedJavaScriptScript = GetJavaScriptLayerWithReferenceName(name);
            return layers.FirstOrDefault(x => x.GetName() == layerAppliedJavaScriptScript?.GetName());
        }

        internal JavaScriptLayer GetJavaScriptLayerWithReferenceName(string referenceName)
        {
            return javaScriptLayers.FirstOrDefault(x => x.GetReferenceName() == referenceName);
        }

        internal IPdfOCG GetPdfOcgWithName(string name)
        {
            var layerWithName = GetLayerWithName(name);
            if (layerWithName != null)
            {
                return layerWithName.GetPdfLayer();
            }

            var memberShip = GetLayerMembership(name);
            return memberShip?.GetPdfLayerMembership();
        }

        internal LayerMemberShip GetLayerMembership(string name)
        {
            return layerMemberShips.FirstOrDefault(x => x.GetName() == name);
        }

        internal void SetCanvas(PdfCanvas canvas)
        {
            pdfCanvas = canvas;
        }

        internal void BeginLayer(string layerName)
        {
            layerIsStarted = false;
            if (string.IsNullOrEmpty(layerName))
                return;

            var layerWithName = GetLayerWithName(layerName);
            IPdfOCG ocg;
            if (layerWithName == null)
            {
                ocg = GetLayerMembership(layerName)?.GetPdfLayerMembership();
                if (ocg == null)
                    return;
            }
            else
            {
                ocg = layerWithName.GetPdfLayer();
            }

            pdfCanvas.BeginLayer(ocg);
            layerIsStarted = true;
        }

        internal void EndLayer()
        {
            if (layerIsStarted)
                pdfCanvas.EndLayer();
            layerIsStarted = false;
        }

        internal void CreatePdfLayerMemberships()
        {
            BuildJavaScriptLayers();
            var isUsingExpression = IsUsingExpression();
            foreach (var layerMemberShip in layerMemberShips)
            {
                layerMemberShip.AddLayerToPdf(isUsingExpression);
            }

            if (!isUsingExpression)
                return;

            foreach (var layerMemberShip in layerMemberShips)
            {
                layerMemberShip.AddExpressions();
            }
        }

        private void BuildJavaScriptLayers()
        {
            foreach (var match in javaScriptLayers)
            {
                match.AddLayerToPdf();
            }
        }

        internal PdfCanvas GetPdfCanvas()
        {
            return pdfCanvas;
        }

        private bool IsUsingExpression()
        {
            return layerMemberShips.Any(layerMemberShip => layerMemberShip.IsUsingExpression());
        }
    }
}
