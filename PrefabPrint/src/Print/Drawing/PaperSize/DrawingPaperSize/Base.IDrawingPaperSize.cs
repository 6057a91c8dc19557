/*
 * Paper size contract whose single call adds a page, given the content size as a Point2D.
 */
using Common.Geometry;

namespace PrefabPrint.Print.Drawing.PaperSize.DrawingPaperSize {
    public interface IDrawingPaperSize {
        
        void AddPage(Point2D contentSize);
    }
}
