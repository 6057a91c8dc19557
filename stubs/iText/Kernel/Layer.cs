// Stands in for iText 7 (not served here): layers (optional content groups), memberships and
// visibility expressions.
using System.Collections.Generic;
using System.Linq;
using SharpArray = iTextSharp.text.pdf.PdfArray;

namespace iText.Kernel.Pdf.Layer
{
    /// <summary>Content that can be shown or hidden: a layer or a membership of layers.</summary>
    public interface IPdfOCG
    {
        iTextSharp.text.pdf.IPdfOcg Ocg { get; }
    }

    /// <summary>A layer, on and shown in the layers panel unless set otherwise.</summary>
    public class PdfLayer : IPdfOCG
    {
        internal readonly iTextSharp.text.pdf.PdfLayer Layer;

        public PdfLayer(string name, PdfDocument document)
        {
            Layer = new iTextSharp.text.pdf.PdfLayer(name, document.Writer);
        }

        public iTextSharp.text.pdf.IPdfOcg Ocg => Layer;

        public PdfDictionary GetPdfObject() => new PdfDictionary(Layer, Layer);

        /// <summary>Whether the layer shows on screen; a layer not viewed also starts off, so every
        /// viewer opens it hidden.</summary>
        public void SetView(bool view)
        {
            Layer.View = view;
            if (!view)
            {
                Layer.On = false;
            }
        }

        public void SetOnPanel(bool onPanel) => Layer.OnPanel = onPanel;

        public void SetPrint(string subtype, bool printState) => Layer.SetPrint(subtype, printState);

        public void AddChild(PdfLayer childLayer) => Layer.AddChild(childLayer.Layer);
    }

    /// <summary>Content visible by a policy (AllOn, AnyOn, ...) or an expression over its layers.</summary>
    public class PdfLayerMembership : IPdfOCG
    {
        private readonly iTextSharp.text.pdf.PdfLayerMembership membership;
        private readonly List<PdfLayer> layers = new List<PdfLayer>();
        private PdfVisibilityExpression expression;

        public PdfLayerMembership(PdfDocument document)
        {
            membership = new iTextSharp.text.pdf.PdfLayerMembership(document.Writer);
        }

        public iTextSharp.text.pdf.IPdfOcg Ocg => membership;

        public void AddLayer(PdfLayer layer)
        {
            layers.Add(layer);
            membership.AddMember(layer.Layer);
        }

        public IList<PdfLayer> GetLayers() => layers.ToList();

        public void SetVisibilityPolicy(PdfName visibilityPolicy)
        {
            membership.VisibilityPolicy = visibilityPolicy.Name;
        }

        public void SetVisibilityExpression(PdfVisibilityExpression visibilityExpression)
        {
            expression = visibilityExpression;
            membership.Put(new iTextSharp.text.pdf.PdfName("VE"), visibilityExpression.Array);
        }

        public PdfVisibilityExpression GetVisibilityExpression() => expression;
    }

    /// <summary>A visibility expression: an operator (And, Or, Not) over layers and expressions.</summary>
    public class PdfVisibilityExpression
    {
        internal readonly SharpArray Array = new SharpArray();

        public PdfVisibilityExpression(PdfName type)
        {
            Array.Add(type.Name);
        }

        public void AddOperand(PdfLayer layer)
        {
            Array.Add(layer.Layer.Ref);
        }

        public void AddOperand(PdfVisibilityExpression expression)
        {
            Array.Add(expression.Array);
        }
    }
}
