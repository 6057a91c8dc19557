// Stands in for iText 7 (not served here): geometry types, as FluentPDF calls them.
using System;

namespace iText.Kernel.Geom
{
    /// <summary>An axis-aligned rectangle: lower-left corner, width and height in points.</summary>
    public class Rectangle
    {
        protected float x;
        protected float y;
        protected float width;
        protected float height;

        public Rectangle(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public Rectangle(float width, float height) : this(0, 0, width, height)
        {
        }

        public Rectangle(Rectangle rectangle) : this(rectangle.x, rectangle.y, rectangle.width, rectangle.height)
        {
        }

        public float GetX() => x;

        public float GetY() => y;

        public float GetWidth() => width;

        public float GetHeight() => height;

        public float GetLeft() => x;

        public float GetBottom() => y;

        public float GetRight() => x + width;

        public float GetTop() => y + height;

        public Rectangle SetX(float x)
        {
            this.x = x;
            return this;
        }

        public Rectangle SetHeight(float height)
        {
            this.height = height;
            return this;
        }

        internal iTextSharp.text.Rectangle ToSharp() => new iTextSharp.text.Rectangle(x, y, x + width, y + height);
    }

    /// <summary>A page size; A4 unless given.</summary>
    public class PageSize : Rectangle
    {
        public static readonly PageSize A4 = new PageSize(595, 842);

        public PageSize(float width, float height) : base(0, 0, width, height)
        {
        }

        public PageSize(Rectangle rectangle) : base(rectangle)
        {
        }
    }

    /// <summary>A 2D affine transform [a b c d e f] as PDF's cm operator takes it.</summary>
    public class AffineTransform
    {
        internal readonly float[] Matrix;

        public AffineTransform(float a, float b, float c, float d, float e, float f)
        {
            Matrix = new[] { a, b, c, d, e, f };
        }

        /// <summary>Rotation by theta radians about the point (x, y).</summary>
        public static AffineTransform GetRotateInstance(double theta, double x, double y)
        {
            var cos = (float)Math.Cos(theta);
            var sin = (float)Math.Sin(theta);
            return new AffineTransform(cos, sin, -sin, cos, (float)(x - x * cos + y * sin), (float)(y - x * sin - y * cos));
        }
    }
}
