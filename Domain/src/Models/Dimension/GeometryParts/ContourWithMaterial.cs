/*
 * Stores a material Guid and two line segments, and turns the segments into a closed contour of
 * four line edges. GetContour runs along the top line, down to the bottom line's end, back along
 * the bottom line and up to the top start. The material is not used by GetContour.
 */
using System;
using System.Collections.Generic;
using Domain.DataTransferObject;
using Domain.DataTransferObject.Enums;

namespace Domain.Models.Dimension.GeometryParts
{
    public class ContourWithMaterial
    {
        public readonly Guid material;
        private readonly Common.Geometry.LineSegment2D topLine;
        private readonly Common.Geometry.LineSegment2D bottomLine;

        public ContourWithMaterial(Guid material, Common.Geometry.LineSegment2D bottomLine, Common.Geometry.LineSegment2D topLine)
        {
            this.material = material;
            this.bottomLine = bottomLine;
            this.topLine = topLine;
        }


        public IContour GetContour()
        {
            Common.Geometry.Point2D p0 = topLine.Point1;
            Common.Geometry.Point2D p1 = topLine.Point2;
            // The bottom corners are taken in reverse order, Point2 then Point1, so the walk
            // continues around the quadrilateral when both lines point the same way.
            Common.Geometry.Point2D p2 = bottomLine.Point2;
            Common.Geometry.Point2D p3 = bottomLine.Point1;


            // Each edge gets DeepCopy results of the corners rather than the corner objects
            // themselves.
            List<Common.Geometry.Point2D> points1 = new List<Common.Geometry.Point2D>() {p0.DeepCopy(), p1.DeepCopy()};
            List<Common.Geometry.Point2D> points2 = new List<Common.Geometry.Point2D>() {p1.DeepCopy(), p2.DeepCopy()};
            List<Common.Geometry.Point2D> points3 = new List<Common.Geometry.Point2D>() {p2.DeepCopy(), p3.DeepCopy()};
            List<Common.Geometry.Point2D> points4 = new List<Common.Geometry.Point2D>() {p3.DeepCopy(), p0.DeepCopy()};
            Edge edge1 = new Edge
            {
                Points = points1, EdgeType = EdgeType.Line
            };
            Edge edge2 = new Edge
            {
                Points = points2, EdgeType = EdgeType.Line
            };
            Edge edge3 = new Edge
            {
                Points = points3, EdgeType = EdgeType.Line
            };
            Edge edge4 = new Edge
            {
                Points = points4, EdgeType = EdgeType.Line
            };

            List<Edge> edges = new List<Edge>() {edge1, edge2, edge3, edge4};

            Contour contour = new Contour()
            {
                Edges = edges
            };

            return contour;
        }
    }
}
