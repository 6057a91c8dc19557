// Stands in for devDept Eyeshot (devDept.Eyeshot.Labels): a label that keeps its visibility.
using System.Drawing;

namespace devDept.Eyeshot.Labels
{
    public class OutlinedText
    {
        public OutlinedText(double x, double y, double z, string text, Font font, Color fillColor, Color outlineColor, ContentAlignment alignment)
        {
        }

        public bool Visible { get; set; } = true;
    }
}
