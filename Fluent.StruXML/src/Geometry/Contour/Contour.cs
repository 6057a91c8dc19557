using System;
using System.Collections.Generic;
using Fluent.StruXML.Shells.Geometry;

namespace Fluent.StruXML.Geometry.Contour
{
    /// <summary>
    /// A closed outline made of edges in the shell's local plane.
    /// </summary>
    public class Contour
    {
        public Contour()
        {
            Edges = new List<Edge>();
        }

        public List<Edge> Edges { get; set; }

        /// <summary>
        /// Area of the outline, as a positive number.
        /// </summary>
        public double Area()
        {
            return new ContourCalculator(this).Area(false);
        }

        /// <summary>
        /// First moments of area (Sx, Sy); a hole gives negative values.
        /// </summary>
        public Point2D StaticalMoment(bool hole)
        {
            return new ContourCalculator(this).StaticalMoment(hole);
        }

        /// <summary>
        /// Smallest x and smallest y over all edges.
        /// </summary>
        public Point2D GetMinimumSizesXY()
        {
            var minimum = new Point2D(double.MaxValue, double.MaxValue);

            foreach (var edge in Edges)
            {
                var edgeMinimum = edge.GetMinimumSizesXY();
                minimum = new Point2D(Math.Min(minimum.X, edgeMinimum.X), Math.Min(minimum.Y, edgeMinimum.Y));
            }

            return minimum;
        }
    }
}
