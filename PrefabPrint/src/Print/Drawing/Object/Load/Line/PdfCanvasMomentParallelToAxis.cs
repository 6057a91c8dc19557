/*
 * Draws one line moment load on the continued PDF canvas. Its end points are the load's location
 * points multiplied by 10, and its start and end values come from the load segment. A multi-leader
 * label on the tag layer shows the effective length in m and the absolute resultant in kNm, while
 * the moment itself goes on the main layer with the load's Guid as its reference and a tool tip
 * from PdfLineMomentToolTip.
 */
using Common.ExtensionMethods.Geometry;
using Domain.Rotation2D.Loads.Line;
using FluentPDF.File;
using FluentPDF.Common;

namespace PrefabPrint.Print.Drawing.Object.Load.Line
{
    public class PdfCanvasMomentParallelToAxis
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly PdfLineMomentToolTip pdfLineMomentToolTip;

        public PdfCanvasMomentParallelToAxis(IPdfBuilder pdfBuilder, PdfLineMomentToolTip pdfLineMomentToolTip)
        {
            this.pdfBuilder = pdfBuilder;
            this.pdfLineMomentToolTip = pdfLineMomentToolTip;
        }

        public void Create(ILineSegment2DLoad2D lineSegment2DLoad, string layerName, string tagLayerName)
        {
            // A null load draws nothing and raises no error.
            if (lineSegment2DLoad == null)
            {
                return;
            }

            // The first Build closes the multi-leader and hands back the moment builder, so the
            // following AddToLayer sets the moment's own layer and the final Build draws it.
            pdfBuilder.ContinueCanvas()
                .AddStructure.Forces.LineMoment()
                .StartPoint(lineSegment2DLoad.Location.GetStartPoint().X * 10, lineSegment2DLoad.Location.GetStartPoint().Y * 10)
                .EndPoint(lineSegment2DLoad.Location.GetEndPoint().X * 10, lineSegment2DLoad.Location.GetEndPoint().Y * 10)
                .StartValue(lineSegment2DLoad.LoadSegment.GetStartValue())
                .EndValue(lineSegment2DLoad.LoadSegment.GetEndValue())
                .AddMultiLeader()
                .AppendMath("L").AppendMathSubscript("eff").AppendEqual().Append(lineSegment2DLoad.GetLength()).AppendLine(" m")
                .AppendMath("M").AppendEqual().Append(lineSegment2DLoad.LoadSegment.GetResultantAbsolute()).Append(" kNm")
                .AddToLayer(tagLayerName)
                .Build()
                .AddToLayer(layerName)
                .ReferenceForThis(lineSegment2DLoad.Guid.ToString())
                .Action
                .ToolTip(pdfLineMomentToolTip.ToolTip(lineSegment2DLoad), Fonts.Regular)
                .Build();
        }
    }
}
