/*
 * Closes the current subpath and has no coordinates of its own. Because it has no point, the
 * corner and end point methods return null, and translation, rotation and scaling leave it
 * unchanged.
 */
using FluentPDF.Canvas.Scaling;
using FluentPDF.Common;
using iText.Kernel.Pdf.Canvas;

namespace FluentPDF.Canvas.Shape.Path
{
    internal class CloseCommand : IPathCommand
    {
        public PdfPoint LeftLowerCorner()
        {
            return null;
        }

        public PdfPoint RightTopCorner()
        {
            return null;
        }

        public IPathCommand Translate(double inputX, double inputY)
        {
            return this;
        }

        public IPathCommand Translate(PdfPoint point)
        {
            return this;
        }

        public IPathCommand Rotate(double rotationAngle)
        {
            return this;
        }

        public void Create(PdfCanvas pdfCanvas, PdfPoint offset)
        {
            // This joins the current point back to the start of the current subpath with a
            // straight line.
            pdfCanvas.ClosePath();
        }

        public void FinishDrawing(PdfCanvas pdfCanvas)
        {
        }

        public PdfPoint GetEndPoint()
        {
            return null;
        }

        public void ScaleEverything(double scalingFactor)
        {
        }

        public void ScaleEverythingExceptFontSize(double scalingFactor)
        {
        }
    }
}
