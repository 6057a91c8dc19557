/*
 * Geometric tests that decide whether an analysis node lies on a straight segment or a circular
 * arc, and if so, how far along that path it sits. GetLocalX is the entry point. For arcs it calls
 * IsInCircle, which uses AngleInCircle, and returns the arc length, radius times angle. For
 * segments it uses IsInLine and returns the straight distance from point1. -1 means the node is
 * not on the path. The tolerances are fixed: 0.001 for segments, a 0.1 radial band for arcs, and
 * 0.0001 radians on the angular range.
 */
using System;
using PrefabPrint.Converters.FEMDesignResults.AnalysisResults.Definition;
using Common.Geometry;

namespace PrefabPrint.Converters.FEMDesignResults.AnalysisResults.Functions
{
    public class ResultAnalysisFunctions
    {
        /// <summary>
        /// First a box test checks that every coordinate lies within the segment's axis-aligned box
        /// widened by 0.001. Only then does DistanceFromPointToLine with point2 need to be below
        /// 0.001. Example: with points (0,0,0) and (1,0,0), the node (2,0,0) fails because X is not
        /// below 1.001.
        /// </summary>
        public static bool IsInLine(Point3D point1, Point3D point2, Node node)
        {
            if (node.Coordinate.X > Math.Min(point1.X, point2.X) - 0.001 &&
                node.Coordinate.X < Math.Max(point1.X, point2.X) + 0.001 &&
                node.Coordinate.Y > Math.Min(point1.Y, point2.Y) - 0.001 &&
                node.Coordinate.Y < Math.Max(point1.Y, point2.Y) + 0.001 &&
                node.Coordinate.Z > Math.Min(point1.Z, point2.Z) - 0.001 &&
                node.Coordinate.Z < Math.Max(point1.Z, point2.Z) + 0.001)
            {
                if (point1.DistanceFromPointToLine(point2, node.Coordinate) < 0.001)
                {
                    return true;
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// point1 acts as the centre. A node passes when its distance to point1 is within 0.1 of
        /// radius and its angle from startAngle lies between -0.0001 and endAngle - startAngle +
        /// 0.0001.
        /// </summary>
        public static bool IsInCircle(Point3D point1, Node node, Quaternion quaternion, Point3D placement, double radius,
            double startAngle, double endAngle, bool clockWise)
        {
            if (point1.LengthToPoint(node.Coordinate) < radius + 0.1 && point1.LengthToPoint(node.Coordinate) > radius - 0.1)
            {
                if (AngleInCircle(point1, node, quaternion, placement, clockWise, startAngle) > -0.0001 &&
                    AngleInCircle(point1, node,quaternion, placement,  clockWise,
                        startAngle) < endAngle - startAngle + 0.0001)
                {
                    return true;
                }
                return false;
            }

            return false;
        }

        /// <summary>
        /// Both points are moved into the local frame of quaternion and placement. Atan2 then gives
        /// the node's angle around point1 in local XY, and the clockwise case negates the Y
        /// difference.
        /// </summary>
        public static double AngleInCircle(Point3D point1, Node node, Quaternion quaternion,
            Point3D placement, bool clockWise, double startAngle)
        {
            
            var nodeCoordinate = node.Coordinate.TransformGlobalToLocal(quaternion, placement);
            var point =  point1.TransformGlobalToLocal(quaternion, placement);
            
            double angle;

            if (clockWise)
                angle = Math.Atan2(-nodeCoordinate.Y + point.Y , nodeCoordinate.X - point.X);
            else
                angle = Math.Atan2(nodeCoordinate.Y - point.Y , nodeCoordinate.X - point.X);

            // Shifting by startAngle can make the angle negative, and each addition of 2π wraps it
            // back. Example: Atan2 gives -π/2 with startAngle 0, which becomes 3π/2. The second
            // addition covers start angles large enough that one wrap still leaves the angle
            // negative.
            angle = angle - startAngle;
            
            if (angle < -0.00001)
                angle = angle + 2 * Math.PI;

            if (angle < -0.00001)
                angle = angle + 2 * Math.PI;

            return angle;
        }

        public static double GetLocalX(Point3D point1, Point3D point2, Node node, Quaternion quaternion,
            Point3D placement, bool circle, double radius, double startAngle, double endAngle, bool clockWise)
        {
            if (circle)
            {
                if (IsInCircle(point1, node, quaternion, placement,  radius, startAngle, endAngle, clockWise))
                    return radius * AngleInCircle(point1, node, quaternion, placement, clockWise, startAngle);
                return -1;
            }
            
            if (IsInLine(point1, point2, node))
                return point1.LengthToPoint(node.Coordinate);

            // When both points coincide, the distance to point1 is returned for any node, so -1 is
            // reached only for a proper segment.
            if (point1.Equals(point2))
                return point1.LengthToPoint(node.Coordinate);
            return -1;
        }
        
    }
    
}
