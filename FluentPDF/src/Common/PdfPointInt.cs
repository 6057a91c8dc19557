/*
 * Holds an integer 2D point or vector and provides vector arithmetic on it. Most internal
 * operations, and the GetPerpendicular methods, overwrite the instance and return it so calls can
 * be chained. Perpendicular*, Absolute and DeepCopy instead build a new instance and leave the
 * original untouched. Conversions from PdfPoint and the length-based methods round with
 * Math.Round, which by default rounds halves to the even integer.
 */
using System;

namespace FluentPDF.Common
{
    public class PdfPointInt : IEquatable<PdfPointInt>
    {
        private int x;
        private int y;

        public PdfPointInt(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// Builds the vector pointing from the first point to the second, so (1, 1) and (4, 5) give
        /// (3, 4). Both arguments must be non-null.
        /// </summary>
        public PdfPointInt(PdfPointInt firstPoint2D, PdfPointInt secondPoint2D)
        {
            x = secondPoint2D.x - firstPoint2D.x;
            y = secondPoint2D.y - firstPoint2D.y;
        }

        /// <summary>
        /// Each coordinate is rounded half to even, so 2.5 becomes 2 and 3.5 becomes 4.
        /// </summary>
        public PdfPointInt(PdfPoint point)
        {
            x = (int)Math.Round(point.GetX());
            y = (int)Math.Round(point.GetY());
        }

        public bool Equals(PdfPointInt other)
        {
            return Equals(other, 6);
        }

        /// <summary>
        /// Coordinates are integers, so at the default tolerance of 6 the bound 0.000001 admits
        /// only exact equality. A tolerance of 0 also admits only exact equality, while -1 accepts
        /// differences up to 9. A null other is never equal.
        /// </summary>
        public bool Equals(PdfPointInt other, int decimalTolerance)
        {
            if (other == null)
            {
                return false;
            }

            return Math.Abs(x - other.x) < Math.Pow(10, -decimalTolerance)
                   && Math.Abs(y - other.y) < Math.Pow(10, -decimalTolerance);
        }

        /// <summary>
        /// Copy first when the original must be kept, because the chainable methods below overwrite
        /// x and y.
        /// </summary>
        internal PdfPointInt DeepCopy()
        {
            return new PdfPointInt(x, y);
        }

        internal PdfPointInt ConvertToUnitVector()
        {
            // The result has a length of about 100, not 1. For example, (300, 400) has length 500,
            // giving a divisor of 5 and a result of (60, 80); (3, 4) gives a divisor of 0.05 and
            // the same result. Each coordinate is rounded to the nearest integer.
            var vectorLength = new PdfPoint(x, y).VectorLength() / 100;
            x = (int)Math.Round(x / vectorLength);
            y = (int)Math.Round(y / vectorLength);
            return this;
        }

        /// <summary>
        /// Keeps the larger value of each coordinate, so (3, 8) with (5, 2) becomes (5, 8). A null
        /// argument leaves the point unchanged, as in MinimumSize, Add and Subtract.
        /// </summary>
        internal PdfPointInt MaximumSize(PdfPointInt other)
        {
            if (other == null)
            {
                return this;
            }

            x = Math.Max(x, other.x);
            y = Math.Max(y, other.y);
            return this;
        }

        internal PdfPointInt MinimumSize(PdfPointInt other)
        {
            if (other == null)
            {
                return this;
            }

            x = Math.Min(x, other.x);
            y = Math.Min(y, other.y);
            return this;
        }

        internal PdfPointInt Add(PdfPointInt offset)
        {
            if (offset == null)
            {
                return this;
            }

            x += offset.x;
            y += offset.y;
            return this;
        }

        internal PdfPointInt Subtract(PdfPointInt offset)
        {
            if (offset == null)
            {
                return this;
            }

            x -= offset.x;
            y -= offset.y;
            return this;
        }

        /// <summary>
        /// The cast truncates toward zero rather than rounding, so (7, -7) scaled by 0.5 becomes
        /// (3, -3).
        /// </summary>
        internal PdfPointInt Scale(double scalingFactor)
        {
            var xD = x * scalingFactor;
            var yD = y * scalingFactor;
            x = (int)xD;
            y = (int)yD;
            return this;
        }

        /// <summary>
        /// Sets the length to about size while keeping the direction. For (3, 4) with size 10, the
        /// rounded length is 5 and the factor is 2, giving (6, 8). The factor is computed from the
        /// already rounded VectorLength.
        /// </summary>
        internal PdfPointInt ScaleToSize(int size)
        {
            var scalingFactor = (double)size / VectorLength();
            var xD = x * scalingFactor;
            var yD = y * scalingFactor;
            x = (int)Math.Round(xD);
            y = (int)Math.Round(yD);
            return this;
        }

        internal PdfPointInt MirrorX()
        {
            x *= -1;
            return this;
        }

        internal PdfPointInt MirrorY()
        {
            y *= -1;
            return this;
        }

        internal int VectorLength()
        {
            return (int)Math.Round(new PdfPoint(x, y).VectorLength(), 0);
        }

        /// <summary>
        /// Determinant of the 2x2 matrix of the two point vectors.
        /// </summary>
        public int Determinant(PdfPointInt other)
        {
            return GetX() * other.GetY() - GetY() * other.GetX();
        }

        /// <summary>
        /// Euclidean dot product or scalar product of two vectors.
        /// </summary>
        public int DotProduct(PdfPointInt otherVector)
        {
            return GetX() * otherVector.GetX() + GetY() * otherVector.GetY();
        }

        /// <summary>
        /// Performs the same test as IsParallel. Because the determinant is an integer, the default
        /// tolerance accepts only zero; for example, (2, 4) and (1, 2) give 2*2 - 4*1 = 0.
        /// </summary>
        public bool IsDirectionParallel(PdfPointInt otherVector, int decimalTolerance = 6)
        {
            return Math.Abs(Determinant(otherVector)) < Math.Pow(10, -decimalTolerance);
        }

        /// <summary>
        /// Returns a new vector turned a quarter turn clockwise when y points up, so (1, 0) gives
        /// (0, -1). GetPerpendicularClockwise does the same in place.
        /// </summary>
        public PdfPointInt PerpendicularClockwise()
        {
            return new PdfPointInt(GetY(), -GetX());
        }

        public PdfPointInt PerpendicularCounterClockwise()
        {
            return new PdfPointInt(-GetY(), GetX());
        }

        public int GetX()
        {
            return x;
        }

        public int GetY()
        {
            return y;
        }

        public bool IsParallel(PdfPointInt otherVector, int decimalTolerance = 6)
        {
            return Math.Abs(Determinant(otherVector)) < Math.Pow(10, -decimalTolerance);
        }

        public PdfPointInt GetPerpendicularClockwise()
        {
            var tempX = GetY();
            var tempY = -GetX();
            x = tempX;
            y = tempY;
            return this;
        }

        public PdfPointInt GetPerpendicularCounterClockwise()
        {
            var tempX = -GetY();
            var tempY = GetX();
            x = tempX;
            y = tempY;
            return this;
        }

        /// <summary>
        /// Unlike most other internal helpers, returns a new instance rather than changing this
        /// one.
        /// </summary>
        internal PdfPointInt Absolute()
        {
            return new PdfPointInt(Math.Abs(x), Math.Abs(y));
        }

        /// <summary>
        /// The angle is in radians, as Math.Cos and Math.Sin expect, and the turn is
        /// counterclockwise when y points up. Results are truncated toward zero, so (10, 0) rotated
        /// by pi/2 gives (0, 10) because the tiny cosine term truncates to 0.
        /// </summary>
        internal PdfPointInt Rotate(double angle)
        {
            var tempX = x * Math.Cos(angle) - Math.Sin(angle) * y;
            var tempY = x * Math.Sin(angle) + Math.Cos(angle) * y;
            x = (int)tempX;
            y = (int)tempY;
            return this;
        }
    }
}
