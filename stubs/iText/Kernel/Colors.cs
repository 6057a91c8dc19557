// Stands in for iText 7 (not served here): device colours.
using iTextSharp.text;

namespace iText.Kernel.Colors
{
    /// <summary>A colour as the PDF backend draws it.</summary>
    public class Color
    {
        internal readonly BaseColor Value;

        protected Color(BaseColor value)
        {
            Value = value;
        }
    }

    /// <summary>An RGB colour, channels 0 to 255.</summary>
    public class DeviceRgb : Color
    {
        public static readonly Color BLACK = new DeviceRgb(0, 0, 0);
        public static readonly Color WHITE = new DeviceRgb(255, 255, 255);

        public DeviceRgb(int r, int g, int b) : base(new BaseColor(r, g, b))
        {
        }
    }
}
