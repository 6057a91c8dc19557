// Stands in for devDept Eyeshot (devDept.Graphics): background settings and a render context that draws nothing.
using System.Drawing;

namespace devDept.Graphics
{
    public enum backgroundStyleType { Solid }

    public enum colorThemeType { Light }

    public enum antialiasingSamplesNumberType { }

    public enum blendStateType { }

    public enum rasterizerStateType { }

    public class BackgroundSettings
    {
        public BackgroundSettings() { }

        public BackgroundSettings(backgroundStyleType styleMode, Color topColor, Color intermediateColor, Color bottomColor,
            double intermediateColorPosition, Image image, colorThemeType colorTheme, double unused)
        {
            StyleMode = styleMode;
            TopColor = topColor;
            IntermediateColor = intermediateColor;
            BottomColor = bottomColor;
            IntermediateColorPosition = intermediateColorPosition;
            Image = image;
        }

        public backgroundStyleType StyleMode { get; set; }
        public Color TopColor { get; set; }
        public Color BottomColor { get; set; }
        public Image Image { get; set; }
        public Color IntermediateColor { get; set; }
        public double IntermediateColorPosition { get; set; }
    }

    public class Camera { }

    /// <summary>Takes drawing calls and draws nothing.</summary>
    public class RenderContextBase
    {
        /// <summary>
        /// This is always false here, whereas in Eyeshot it reports whether the context renders
        /// through Direct3D.
        /// </summary>
        public bool IsDirect3D => false;

        public void SetLineSize(float size) { }
        public void DrawLine(devDept.Geometry.Point2D p1, devDept.Geometry.Point2D p2) { }
        public void DrawLines(devDept.Geometry.Point3D[] points) { }
        public void DrawQuad(RectangleF rectangle) { }
        public void SetState(blendStateType state) { }
        public void SetState(rasterizerStateType state) { }
        public void SetColorWireframe(Color color) { }
        public void SetLineStipple(int factor, short pattern, Camera camera) { }
        public void EnableLineStipple(bool enable) { }
    }
}
