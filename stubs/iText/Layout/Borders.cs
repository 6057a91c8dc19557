// Stands in for iText 7 (not served here): cell and table borders.
using iText.Kernel.Colors;

namespace iText.Layout.Borders
{
    /// <summary>A border line: colour and width. NO_BORDER draws nothing.</summary>
    public abstract class Border
    {
        public static readonly Border NO_BORDER = new SolidBorder(DeviceRgb.BLACK, 0);

        internal readonly Color Color;
        internal readonly float Width;

        protected Border(Color color, float width)
        {
            Color = color;
            Width = width;
        }
    }

    public class SolidBorder : Border
    {
        public SolidBorder(float width) : this(DeviceRgb.BLACK, width)
        {
        }

        public SolidBorder(Color color, float width) : base(color, width)
        {
        }
    }
}
