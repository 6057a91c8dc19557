/*
 * Converts one local 2D contour edge into the interop Edge_type, placing it in global 3D space
 * using the rotation and placement given at construction. Convert stores the input and a new
 * Edge_type in fields, then runs SetType, SetEdgeConnection and SetPoints in that order on that
 * shared state. For that reason, one instance must not convert two edges at the same time.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.Geometry.Contour;
using PribeDex.Interop.StruXml.Data;
using System;
using System.Linq;

namespace Fluent.StruXML.Geometry.Builder.Edge.EdgeConnection
{
    public class EdgeConnectionConverter : IConvert<StruXML.Geometry.Contour.Edge, Edge_type>
    {
        private readonly Quaternion quaternion;
        private readonly Point3D placement;
        /// <summary>
        /// Working state for a single Convert call; each call replaces both fields.
        /// </summary>
        private Edge_type edgeType;
        private StruXML.Geometry.Contour.Edge edge;

        public EdgeConnectionConverter(Quaternion quaternion, Point3D placement)
        {
            this.quaternion = quaternion;
            this.placement = placement;
        }

        public Edge_type Convert(StruXML.Geometry.Contour.Edge input)
        {
            edge = input;

            edgeType = new Edge_type();
            SetType();
            SetEdgeConnection();
            SetPoints();

            return edgeType;
        }

        private void SetType()
        {
            switch (edge.EdgeType)
            {
                case EdgeType.Line:
                    edgeType.Type = Edgetype.LINE;
                    break;
                case EdgeType.Arc:
                    edgeType.Radius = edge.Radius;
                    ArcAngles();
                    edgeType.Type = Edgetype.ARC;
                    break;
                // A circle takes the rotation's forward vector as its plane normal.
                case EdgeType.Circle:
                    var normal = quaternion.GetForwardVector();

                    edgeType.Radius = edge.Radius;
                    edgeType.Normal = new Point_type_3d(normal.X, normal.Y, normal.Z);
                    edgeType.Type = Edgetype.CIRCLE;
                    break;
                // Any other EdgeType value, such as the unset default 0, throws.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void SetEdgeConnection()
        {
        }

        /// <summary>
        /// Restates the arc relative to its own start point. Start_angle becomes 0, End_angle
        /// becomes the size of the sweep, and X_axis becomes the global unit direction from the
        /// center to the start point. Example: a start of 1.0 rad and an end of 0.5 rad give an
        /// End_angle of 0.5 with the normal negated, so the sweep is measured about the opposite
        /// normal.
        /// </summary>
        private void ArcAngles()
        {
            var normal = quaternion.GetForwardVector();
            if (edge.EndAngle < edge.StartAngle)
            {
                normal.Scale(-1);
            }

            edgeType.Start_angle = 0;
            edgeType.End_angle = Math.Abs(edge.StartAngle - edge.EndAngle);
            edgeType.Normal = new Point_type_3d(normal.X, normal.Y, normal.Z);
            // Treated as a direction, so it is transformed with a fresh Point3D rather than with
            // the edge placement.
            var xAxis = new Point2D(edge.Points[0], edge.GetStartPoint2D()).ConvertToUnitVector().TransformLocalToGlobal(quaternion, new Point3D());
            edgeType.X_axis = new Point_type_3d(xAxis.X, xAxis.Y, xAxis.Z);
        }

        private void SetPoints()
        {
            edgeType.Point = new System.Collections.Generic.List<Point_type_3d>();

            // Each stored local point is rotated and offset into global coordinates, and the
            // results are kept in their original order.
            var globalPoints = edge.Points.Select(edgePoint => edgePoint.TransformLocalToGlobal(quaternion, placement));
            foreach (var globalPoint in globalPoints)
            {
                edgeType.Point.Add(new Point_type_3d(globalPoint.X, globalPoint.Y, globalPoint.Z));
            }
        }
    }
}
