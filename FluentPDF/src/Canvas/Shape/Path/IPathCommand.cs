/*
 * Internal path step: it draws onto an iText PdfCanvas shifted by an offset, finishes the drawing
 * and reports its end point.
 */
using FluentPDF.Common;
using iText.Kernel.Pdf.Canvas;
using FluentPDF.Canvas.Scaling;

namespace FluentPDF.Canvas.Shape.Path
{
    internal interface IPathCommand : IBoundingBox, IRotationBuilder<IPathCommand>, ITranslationBuilder<IPathCommand>
    ,IScaleCanvasObjects
    {
        void Create(PdfCanvas pdfCanvas, PdfPoint offset);

        void FinishDrawing(PdfCanvas pdfCanvas);

        PdfPoint GetEndPoint();
    }

}
