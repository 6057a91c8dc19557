/*
 * Writes the storey's width and height, taken from its 2D bounding box without anchorage, as one
 * text block of two lines in metres.
 */
using Common.ExtensionMethods;
using Common.Language.Geometry;
using Domain.Services.Selector;
using FluentPDF.File;

namespace PrefabPrint.Print.StoreyInformation.Text
{
    public class PdfStoreyGeometry
    {
        private readonly GeometryLanguage geometryLanguage = new GeometryLanguage();
        private readonly IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;

        public PdfStoreyGeometry(IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector)
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
        }

        public void CreateGeometryInformation()
        {
            var boundingBox2D = buildingSelector.Location.Get.BoundingBox2DExcludingAnchorage();
            // Size.X is labelled as width and Size.Y as height; a line break inside the same text
            // separates them.
            pdfBuilder.Add.Text(geometryLanguage.Width.UppercaseFirst())
                .AppendEqual()
                .Append(boundingBox2D.Size.X)
                .Append(" m")
                .AppendLine()
                .Append(geometryLanguage.Height.UppercaseFirst())
                .AppendEqual()
                .Append(boundingBox2D.Size.Y)
                .Append(" m")
                .AddToDocumentHere();
        }
    }
}
