/*
 * Merges, filters and positions line distributions of force and moment results, each kept per X, Y
 * and Z component. DimensionResultFromList joins a list of segment results into one result along a
 * running offset, and can mirror each segment. RemoveSmallDimensionResult and
 * RemoveDimensionResultWithNoLength each return a filtered copy and leave their input unchanged.
 * GetX, GetNewX, HasEdgeInSameLine and IsOtherEdgeInElement move edge endpoints into global
 * coordinates to test whether two edges from different elements lie on one line and overlap. Every
 * method is static, and no state is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.GeometryParts;

namespace PrefabPrint.Converters.FEMDesignResults.ConvertToDimensionResults
{
    public class DivideDimensionResult
    {
        /// <summary>
        /// Segments are laid end to end in list order, and each one's distributions are shifted by
        /// the total length of the segments before it. Guid, line index, MovingLocal and load
        /// combination are copied from the first entry only. Example: lengths 3 and 5 give the
        /// second segment an offset of 3 and a merged Length of 8. When oppositeDirection is set,
        /// each segment is mirrored within its own span, but the list order is not reversed.
        /// </summary>
        public static IDimensionResult DimensionResultFromList(List<IDimensionResult> dimensionResults, bool oppositeDirection)
        {
            // An empty list yields null rather than a result with zero length.
            if (dimensionResults.Count == 0)
            {
                return null;
            }
            var dimensionResult = new Domain.Models.Dimension.DimensionResult.DimensionResult
            {
                ElementGuid = dimensionResults[0].ElementGuid,
                LineIndex = dimensionResults[0].LineIndex,
                MovingLocal = dimensionResults[0].MovingLocal,
                LoadCombinationGuid = dimensionResults[0].LoadCombinationGuid
            };
            // Running offset: after each segment it holds the sum of the lengths so far, and at
            // the end it becomes the merged Length.
            double start = 0;
            foreach (var dim in dimensionResults)
            {
                foreach (var forceDistribution in dim.ForceDistribution.X)
                {
                    var newForceDistribution = NewForceDistribution(forceDistribution, start, dim.Length, oppositeDirection);
                    dimensionResult.ForceDistribution.X.Add(newForceDistribution);
                }
                foreach (var forceDistribution in dim.ForceDistribution.Y)
                {
                    var newForceDistribution = NewForceDistribution(forceDistribution, start, dim.Length, oppositeDirection);
                    dimensionResult.ForceDistribution.Y.Add(newForceDistribution);
                }
                foreach (var forceDistribution in dim.ForceDistribution.Z)
                {
                    var newForceDistribution = NewForceDistribution(forceDistribution, start, dim.Length, oppositeDirection);
                    dimensionResult.ForceDistribution.Z.Add(newForceDistribution);
                }
                foreach (var forceDistribution in dim.MomentDistribution.X)
                {
                    var newForceDistribution = NewForceDistribution(forceDistribution, start, dim.Length, oppositeDirection);
                    dimensionResult.MomentDistribution.X.Add(newForceDistribution);
                }
                foreach (var forceDistribution in dim.MomentDistribution.Y)
                {
                    var newForceDistribution = NewForceDistribution(forceDistribution, start, dim.Length, oppositeDirection);
                    dimensionResult.MomentDistribution.Y.Add(newForceDistribution);
                }
                foreach (var forceDistribution in dim.MomentDistribution.Z)
                {
                    var newForceDistribution = NewForceDistribution(forceDistribution, start, dim.Length, oppositeDirection);
                    dimensionResult.MomentDistribution.Z.Add(newForceDistribution);
                }
                start += dim.Length;
            }
            dimensionResult.Length = start;
            return dimensionResult;
        }

        /// <summary>
        /// Drops any distribution whose two end values are both at most 0.2% of the largest
        /// absolute end value in the same component. Each of the six components is scaled on its
        /// own. Length and identifiers are copied unchanged.
        /// </summary>
        public static IDimensionResult RemoveSmallDimensionResult(IDimensionResult dimensionResult)
        {
            if (dimensionResult==null)
            {
                return null;
            }

            var newDimensionResult = new Domain.Models.Dimension.DimensionResult.DimensionResult
            {
                ElementGuid = dimensionResult.ElementGuid,
                LineIndex = dimensionResult.LineIndex,
                MovingLocal = dimensionResult.MovingLocal,
                LoadCombinationGuid = dimensionResult.LoadCombinationGuid,
                Length = dimensionResult.Length
            };
            // Each maximum starts at 0 and only ever grows, so it ends as the largest absolute y1
            // or y2 in its component, or stays 0 when the component is empty.
            double maxForceX=0;
            double maxForceY=0;
            double maxForceZ=0;
            double maxMomentX=0;
            double maxMomentY=0;
            double maxMomentZ=0; ;
            foreach (var forceDistribution in dimensionResult.ForceDistribution.X)
            {
                maxForceX=Math.Max(maxForceX, Math.Max(Math.Abs(forceDistribution.y1), Math.Abs( forceDistribution.y2)));
            }
            foreach (var forceDistribution in dimensionResult.ForceDistribution.Y)
            {
                maxForceY = Math.Max(maxForceY, Math.Max(Math.Abs(forceDistribution.y1), Math.Abs(forceDistribution.y2)));
            }
            foreach (var forceDistribution in dimensionResult.ForceDistribution.Z)
            {
                maxForceZ = Math.Max(maxForceZ, Math.Max(Math.Abs(forceDistribution.y1), Math.Abs(forceDistribution.y2)));
            }
            foreach (var forceDistribution in dimensionResult.MomentDistribution.X)
            {
                maxMomentX = Math.Max(maxMomentX, Math.Max(Math.Abs(forceDistribution.y1), Math.Abs(forceDistribution.y2)));
            }
            foreach (var forceDistribution in dimensionResult.MomentDistribution.Y)
            {
                maxMomentY = Math.Max(maxMomentY, Math.Max(Math.Abs(forceDistribution.y1), Math.Abs(forceDistribution.y2)));
            }
            foreach (var forceDistribution in dimensionResult.MomentDistribution.Z)
            {
                maxMomentZ = Math.Max(maxMomentZ, Math.Max(Math.Abs(forceDistribution.y1), Math.Abs(forceDistribution.y2)));
            }
            // A distribution is kept if either end passes the threshold. Example: with maxForceX
            // 500 the threshold is 1, so y1 0.5 and y2 0.8 are dropped, while y1 0.5 and y2 2 are
            // kept. When every value in a component is zero the threshold is 0, nothing is
            // strictly greater, and the component comes back empty.
            foreach (var forceDistribution in dimensionResult.ForceDistribution.X)
            {
                if (Math.Abs(forceDistribution.y1) > 0.002*maxForceX || Math.Abs(forceDistribution.y2) > 0.002 * maxForceX)
                {
                    newDimensionResult.ForceDistribution.X.Add(forceDistribution);
                }
            }
            foreach (var forceDistribution in dimensionResult.ForceDistribution.Y)
            {
                if (Math.Abs(forceDistribution.y1) > 0.002 * maxForceY || Math.Abs(forceDistribution.y2) > 0.002 * maxForceY)
                {
                    newDimensionResult.ForceDistribution.Y.Add(forceDistribution);
                }
            }
            foreach (var forceDistribution in dimensionResult.ForceDistribution.Z)
            {
                if (Math.Abs(forceDistribution.y1) > 0.002 * maxForceZ || Math.Abs(forceDistribution.y2) > 0.002 * maxForceZ)
                {
                    newDimensionResult.ForceDistribution.Z.Add(forceDistribution);
                }
            }
            foreach (var forceDistribution in dimensionResult.MomentDistribution.X)
            {
                if (Math.Abs(forceDistribution.y1) > 0.002 * maxMomentX || Math.Abs(forceDistribution.y2) > 0.002 * maxMomentX)
                {
                    newDimensionResult.MomentDistribution.X.Add(forceDistribution);
                }
            }
            foreach (var forceDistribution in dimensionResult.MomentDistribution.Y)
            {
                if (Math.Abs(forceDistribution.y1) > 0.002 * maxMomentY || Math.Abs(forceDistribution.y2) > 0.002 * maxMomentY)
                {
                    newDimensionResult.MomentDistribution.Y.Add(forceDistribution);
                }
            }
            foreach (var forceDistribution in dimensionResult.MomentDistribution.Z)
            {
                if (Math.Abs(forceDistribution.y1) > 0.002 * maxMomentZ || Math.Abs(forceDistribution.y2) > 0.002 * maxMomentZ)
                {
                    newDimensionResult.MomentDistribution.Z.Add(forceDistribution);
                }
            }

            return newDimensionResult;
        }
        /// <summary>
        /// Keeps only distributions whose span along x is wider than 0.001. The absolute difference
        /// means an entry with x1 greater than x2 is judged by its width too. The result's Length
        /// is copied, not recalculated from the surviving entries.
        /// </summary>
        public static IDimensionResult RemoveDimensionResultWithNoLength(IDimensionResult dimensionResult)
        {
            if (dimensionResult == null)
            {
                return null;
            }

            var newDimensionResult = new Domain.Models.Dimension.DimensionResult.DimensionResult
            {
                ElementGuid = dimensionResult.ElementGuid,
                LineIndex = dimensionResult.LineIndex,
                MovingLocal = dimensionResult.MovingLocal,
                LoadCombinationGuid = dimensionResult.LoadCombinationGuid,
                Length = dimensionResult.Length
            };
            foreach (var forceDistribution in dimensionResult.ForceDistribution.X)
            {
                if (Math.Abs(forceDistribution.x2-forceDistribution.x1) > 0.001)
                {
                    newDimensionResult.ForceDistribution.X.Add(forceDistribution);
                }
            }
            foreach (var forceDistribution in dimensionResult.ForceDistribution.Y)
            {
                if (Math.Abs(forceDistribution.x2 - forceDistribution.x1) > 0.001)
                {
                    newDimensionResult.ForceDistribution.Y.Add(forceDistribution);
                }
            }
            foreach (var forceDistribution in dimensionResult.ForceDistribution.Z)
            {
                if (Math.Abs(forceDistribution.x2 - forceDistribution.x1) > 0.001)
                {
                    newDimensionResult.ForceDistribution.Z.Add(forceDistribution);
                }
            }
            foreach (var forceDistribution in dimensionResult.MomentDistribution.X)
            {
                if (Math.Abs(forceDistribution.x2 - forceDistribution.x1) > 0.001)
                {
                    newDimensionResult.MomentDistribution.X.Add(forceDistribution);
                }
            }
            foreach (var forceDistribution in dimensionResult.MomentDistribution.Y)
            {
                if (Math.Abs(forceDistribution.x2 - forceDistribution.x1) > 0.001)
                {
                    newDimensionResult.MomentDistribution.Y.Add(forceDistribution);
                }
            }
            foreach (var forceDistribution in dimensionResult.MomentDistribution.Z)
            {
                if (Math.Abs(forceDistribution.x2 - forceDistribution.x1) > 0.001)
                {
                    newDimensionResult.MomentDistribution.Z.Add(forceDistribution);
                }
            }
            return newDimensionResult;
        }

        /// <summary>
        /// Builds a new distribution and leaves the input unchanged. Without mirroring it only adds
        /// start to both x values.
        /// </summary>
        private static ILineDistribution NewForceDistribution(ILineDistribution forceDistribution, double start, double length, bool oppositeDirection)
        {
            var newForceDistribution = new Domain.Models.Dimension.DimensionResult.LineDistribution
            {
                x1 = forceDistribution.x1 + start,
                x2 = forceDistribution.x2 + start,
                y1 = forceDistribution.y1,
                y2 = forceDistribution.y2
            };
            // Mirroring maps x to length − x + start and swaps the ends, so x1 stays the smaller
            // coordinate and each y stays attached to its own point. Example: length 4, start 10,
            // x1 1, x2 3, y1 5, y2 7 gives x1 11, x2 13, y1 7, y2 5.
            if (oppositeDirection)
            {
                newForceDistribution.x2 = -forceDistribution.x1 + length + start;
                newForceDistribution.x1 = -forceDistribution.x2 + length + start;
                newForceDistribution.y2 = forceDistribution.y1;
                newForceDistribution.y1 = forceDistribution.y2;
            }
            return newForceDistribution;
        }

        /// <summary>
        /// Returns the signed distance from this edge's first global point to the other edge's
        /// first point (start true) or second point (start false). Both edges need at least two
        /// points, and each is moved to global coordinates with its own element's Quaternion and
        /// Placement.
        /// </summary>
        public static double GetX(IElement element, IEdge edge, IElement otherElement, IEdge otherEdge, bool start)
        {
            var point1 = edge.Points[0].TransformLocalToGlobal(element.Quaternion, element.Placement);
            var point2 = edge.Points[1].TransformLocalToGlobal(element.Quaternion, element.Placement);
            Point3D otherPoint;
            if (start)
            {
                otherPoint = otherEdge.Points[0].TransformLocalToGlobal(otherElement.Quaternion, otherElement.Placement);
            }
            else
            {
                otherPoint = otherEdge.Points[1].TransformLocalToGlobal(otherElement.Quaternion, otherElement.Placement);
            }

            return GetNewX(point1, point2, otherPoint);
        }
        /// <summary>
        /// The result is the distance from point1 to otherPoint. It is negative when the unit
        /// vector from point1 toward otherPoint does not equal the unit vector from point1 toward
        /// point2, as judged by Point3D.Equals. Example: point1 (0,0,0), point2 (10,0,0),
        /// otherPoint (4,0,0) gives 4, and otherPoint (-2,0,0) gives −2.
        /// </summary>
        public static double GetNewX(Point3D point1, Point3D point2, Point3D otherPoint)
        {
            var x = point1.LengthToPoint(otherPoint);
            var unitVector1 = new Point3D(point1, point2).ConvertToUnitVector();
            var unitVector2 = new Point3D(point1, otherPoint).ConvertToUnitVector();
            if (!unitVector1.Equals(unitVector2))
            {
                x = -x;
            }
            return x;
        }
        /// <summary>
        /// Requires two different element Guids and two edges of EdgeType.Line. Both of the other
        /// edge's global endpoints must come back from point1.DistanceFromPointToLine(point2, …)
        /// below 0.0001. Any other case returns false.
        /// </summary>
        public static bool HasEdgeInSameLine(IElement element, IEdge edge, IElement otherElement, IEdge otherEdge)
        {
            if (element.Guid != otherElement.Guid && edge.EdgeType == EdgeType.Line && otherEdge.EdgeType == EdgeType.Line)
            {
                var point1 = edge.Points[0].TransformLocalToGlobal(element.Quaternion, element.Placement);
                var point2 = edge.Points[1].TransformLocalToGlobal(element.Quaternion, element.Placement);
                var otherPoint1 = otherEdge.Points[0].TransformLocalToGlobal(otherElement.Quaternion, otherElement.Placement);
                var otherPoint2 = otherEdge.Points[1].TransformLocalToGlobal(otherElement.Quaternion, otherElement.Placement);
                var distance1 = point1.DistanceFromPointToLine(point2, otherPoint1);
                var distance2 = point1.DistanceFromPointToLine(point2, otherPoint2);
                if (distance1 < 0.0001 && distance2 < 0.0001)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// True when the other edge is collinear with this one and its span, as signed positions
        /// along this edge, overlaps the interval from 0 to the edge length by more than the 0.0001
        /// tolerance. Spans that only touch an end, or that have zero width, return false.
        /// </summary>
        public static bool IsOtherEdgeInElement(IElement element, IEdge edge, IElement otherElement, IEdge otherEdge)
        {
            if (HasEdgeInSameLine(element, edge, otherElement, otherEdge))
            {
                // The length comes from a Point2D built from the edge's own points, not from the
                // transformed global points that GetX measures against.
                var length = new Point2D(edge.Points[0], edge.Points[1]).GetLength();
                var x1 = GetX(element, edge, otherElement, otherEdge, true);
                var x2 = GetX(element, edge, otherElement, otherEdge, false);
                // Covers the case where the other edge runs the same way as this one. Example:
                // length 10, x1 8, x2 15 overlaps and returns true, while x1 10, x2 12 fails
                // because 10 is not below 9.9999.
                if (x2 > x1 && x2 > 0.0001 && x1 < length - 0.0001)
                {
                    return true;
                }
                // The same test with the ends swapped, for another edge that runs against this
                // one.
                if (x1 > x2 && x1 > 0.0001 && x2 < length - 0.0001)
                {
                    return true;
                }
            }
            return false;
        }


    }
}
