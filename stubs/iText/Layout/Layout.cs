// Stands in for iText 7 (not served here): layout areas and results.
using iText.Kernel.Geom;

namespace iText.Layout.Layout
{
    /// <summary>A box on a page.</summary>
    public class LayoutArea
    {
        private readonly int pageNumber;
        private readonly Rectangle bBox;

        public LayoutArea(int pageNumber, Rectangle bBox)
        {
            this.pageNumber = pageNumber;
            this.bBox = bBox;
        }

        public int GetPageNumber() => pageNumber;

        public Rectangle GetBBox() => bBox;
    }

    /// <summary>The area an element is laid out in.</summary>
    public class LayoutContext
    {
        private readonly LayoutArea area;

        public LayoutContext(LayoutArea area)
        {
            this.area = area;
        }

        public LayoutArea GetArea() => area;
    }

    /// <summary>The area an element took when laid out.</summary>
    public class LayoutResult
    {
        private readonly LayoutArea occupiedArea;

        public LayoutResult(LayoutArea occupiedArea)
        {
            this.occupiedArea = occupiedArea;
        }

        public LayoutArea GetOccupiedArea() => occupiedArea;
    }
}
