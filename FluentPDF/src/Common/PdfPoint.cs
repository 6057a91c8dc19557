using System;

namespace FluentPDF.Common
{
    /// <summary>
    /// A point or vector on the page. Most operations change this instance and return it for
    /// chaining; call DeepCopy first when the original must stay unchanged.
    /// </summary>
    public class PdfPoint : IEquatable<PdfPoint>
    {
        private double x;
        private double y;

        public PdfPoint(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// Builds the vector from the first point to the second.
        /// </summary>
        public PdfPoint(PdfPoint firstPoint2D, PdfPoint secondPoint2D)
        {
            x = secondPoint2D.x - firstPoint2D.x;
            y = secondPoint2D.y - firstPoint2D.y;
        }

        public PdfPoint(PdfPointInt point) : this(point.GetX(), point.GetY())
        {
        }

        public double GetX()
        {
            return x;
        }

        public double GetY()
        {
            return y;
        }

        public bool Equals(PdfPoint other)
        {
            return Equals(other, 6);
        }

        public bool Equals(PdfPoint other, int decimalTolerance)
        {
            if (other == null)
            {
                return false;
            }

            return Math.Abs(x - other.x) < Math.Pow(10, -decimalTolerance)
                   && Math.Abs(y - other.y) < Math.Pow(10, -decimalTolerance);
        }

        public PdfPoint DeepCopy()
        {
            return new PdfPoint(x, y);
        }

        public PdfPoint Add(PdfPoint offset)
        {
            if (offset == null)
            {
                return this;
            }

            x += offset.x;
            y += offset.y;
            return this;
        }

        public PdfPoint Add(double offsetX, double offsetY)
        {
            x += offsetX;
            y += offsetY;
            return this;
        }

        public PdfPoint Subtract(PdfPoint offset)
        {
            if (offset == null)
            {
                return this;
            }

            x -= offset.x;
            y -= offset.y;
            return this;
        }

        public PdfPoint Subtract(double offsetX, double offsetY)
        {
            x -= offsetX;
            y -= offsetY;
            return this;
        }

        /// <summary>
        /// Moves the point by the vector, or against it when forward is false.
        /// </summary>
        public PdfPoint Translate(PdfPoint vector, bool forward = true)
        {
            return forward ? Add(vector) : Subtract(vector);
        }

        public PdfPoint Scale(double scalingFactor)
        {
            x *= scalingFactor;
            y *= scalingFactor;
            return this;
        }

        public PdfPoint ScaleToSize(double size)
        {
            return Scale(size / VectorLength());
        }

        public PdfPoint ConvertToUnitVector()
        {
            return Scale(1 / VectorLength());
        }

        public double VectorLength()
        {
            return Math.Sqrt(x * x + y * y);
        }

        /// <summary>
        /// Angle of the vector from the positive x axis in radians, in (-pi, pi].
        /// </summary>
        public double GetAngle()
        {
            return Math.Atan2(y, x);
        }

        /// <summary>
        /// Rotates counter-clockwise about the origin by the angle in radians.
        /// </summary>
        public PdfPoint Rotate(double angle)
        {
            var tempX = x * Math.Cos(angle) - Math.Sin(angle) * y;
            var tempY = x * Math.Sin(angle) + Math.Cos(angle) * y;
            x = tempX;
            y = tempY;
            return this;
        }

        /// <summary>
        /// Rotates counter-clockwise about the centre by the angle in radians.
        /// </summary>
        public PdfPoint Rotate(PdfPoint center, double angle)
        {
            return Subtract(center).Rotate(angle).Add(center);
        }

        /// <summary>
        /// Scales x and y each by the matching coordinate of the factors.
        /// </summary>
        public PdfPoint ScaleByPoint(PdfPoint scalingFactors)
        {
            x *= scalingFactors.x;
            y *= scalingFactors.y;
            return this;
        }

        public PdfPoint SwitchCoordinates()
        {
            var tempX = x;
            x = y;
            y = tempX;
            return this;
        }

        public PdfPoint Round(int decimals)
        {
            x = Math.Round(x, decimals);
            y = Math.Round(y, decimals);
            return this;
        }

        public PdfPoint MaximumSize(PdfPoint other)
        {
            if (other == null)
            {
                return this;
            }

            x = Math.Max(x, other.x);
            y = Math.Max(y, other.y);
            return this;
        }

        public PdfPoint MinimumSize(PdfPoint other)
        {
            if (other == null)
            {
                return this;
            }

            x = Math.Min(x, other.x);
            y = Math.Min(y, other.y);
            return this;
        }

        /// <summary>
        /// Determinant of the 2x2 matrix of the two point vectors.
        /// </summary>
        public double Determinant(PdfPoint other)
        {
            return x * other.y - y * other.x;
        }

        /// <summary>
        /// Euclidean dot product or scalar product of two vectors.
        /// </summary>
        public double DotProduct(PdfPoint otherVector)
        {
            return x * otherVector.x + y * otherVector.y;
        }

        public bool IsParallel(PdfPoint otherVector, int decimalTolerance = 6)
        {
            return Math.Abs(Determinant(otherVector)) < Math.Pow(10, -decimalTolerance);
        }

        /// <summary>
        /// These two return a new instance, whereas GetPerpendicularCounterClockwise rotates this
        /// one in place.
        /// </summary>
        public PdfPoint PerpendicularClockwise()
        {
            return new PdfPoint(y, -x);
        }

        public PdfPoint PerpendicularCounterClockwise()
        {
            return new PdfPoint(-y, x);
        }

        public PdfPoint GetPerpendicularCounterClockwise()
        {
            var tempX = -y;
            y = x;
            x = tempX;
            return this;
        }

        public override string ToString()
        {
            return $"({x}, {y})";
        }
    }
}
