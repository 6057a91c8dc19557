/*
 * Splits one FEM line result into pieces wherever other elements, line supports or point supports
 * meet the line the result lies on. Both public overloads follow the same path. A GetNewXList
 * overload collects cut distances measured from the line's start, beginning with 0 and ending with
 * femResult.Length. The list is then sorted, and each gap between neighbouring cuts becomes one
 * piece through FEMResultToFEMResultByElement. The line is either an element edge chosen by
 * femResult.LineIndex, whose local points are moved to global coordinates with the element's
 * quaternion and placement, or a line support whose Start and End are used as they stand; no state
 * is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Support;
using Domain.Services.Element;

namespace PrefabPrint.Converters.FEMDesignResults.ConvertToDimensionResults
{
    public class DivideFEMResult
    {
        /// <summary>
        /// Cuts a result lying along edge femResult.LineIndex of element. If no extra cut is found,
        /// the whole result is converted once; otherwise each sorted neighbouring pair of cuts
        /// becomes a piece. Example: cuts 0, 2.5, 2.50005 and 6 give the pieces 0–2.5 and
        /// 2.50005–6, because the 0.00005 gap is dropped.
        /// </summary>
        public List<IFEMResult> DivideFEMResultToList(IEnumerable<IElementDefinition<ICoverMark>> otherElements,
            IEnumerable<ILineSupport> otherLineSupports,
            IEnumerable<IPointSupport> otherPointSupports,
            IFEMResult femResult,
            IElementDefinition<ICoverMark> element, bool oppositeDirection)
        {
            var list = new List<IFEMResult>();
            var newXList = GetNewXList(otherElements, otherLineSupports, otherPointSupports, element,
                femResult.LineIndex, femResult);
            // The sorted copy is used for pairing; the count test below reads the unsorted list,
            // which holds the same number of values.
            var lst = newXList.OrderBy(d => d).ToList();
            // Only the leading 0 and the trailing Length are present, so nothing cuts the line.
            if (newXList.Count == 2)
            {
                // The whole range from 0 to Length becomes a single piece.
                list.Add(femResult.FEMResultToFEMResultByElement(0, femResult.Length, oppositeDirection));
            }
            else
            {
                for (var i = 1; i < lst.Count; i++)
                {
                    var first = lst[i - 1];
                    var second = lst[i];
                    // Skips gaps of .0001 or less, which remain because duplicates are removed
                    // only on exact equality.
                    if (second - first > .0001)
                    {
                        var newRes = femResult.FEMResultToFEMResultByElement(first, second, oppositeDirection);
                        // Pieces holding no line results are dropped, so the list can have fewer
                        // pieces than gaps, or be empty.
                        if (newRes.LineResults.Count > 0)
                        {
                            list.Add(newRes);
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Same splitting as the element overload, but the line is a line support and the cuts come
        /// from the support-based GetNewXList.
        /// </summary>
        public List<IFEMResult> DivideFEMResultToList(IEnumerable<IElementDefinition<ICoverMark>> otherElements,
            IEnumerable<ILineSupport> otherLineSupports,
            IEnumerable<IPointSupport> otherPointSupports,
            IFEMResult femResult,
            ILineSupport support, bool oppositeDirection)
        {
            var list = new List<IFEMResult>();
            var newXList = GetNewXList(otherElements, otherLineSupports, otherPointSupports, support, femResult);
            var lst = newXList.OrderBy(d => d).ToList();
            if (newXList.Count == 2)
            {
                list.Add(femResult.FEMResultToFEMResultByElement(0, femResult.Length, oppositeDirection));
            }
            else
            {
                for (var i = 1; i < lst.Count; i++)
                {
                    var first = lst[i - 1];
                    var second = lst[i];
                    if (second - first > .0001)
                    {
                        var newRes = femResult.FEMResultToFEMResultByElement(first, second, oppositeDirection);
                        if (newRes.LineResults.Count > 0)
                        {
                            list.Add(newRes);
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Collects cut distances along the element edge. Other elements are examined only when
        /// their 3D bounding boxes meet this element's box, while line and point supports are
        /// examined without that filter. A distance is added only if it is not already present by
        /// exact equality.
        /// </summary>
        private List<double> GetNewXList(IEnumerable<IElementDefinition<ICoverMark>> otherElements,
            IEnumerable<ILineSupport> otherLineSupports,
            IEnumerable<IPointSupport> otherPointSupports,
            IElementDefinition<ICoverMark> element,
            int lineIndex,
            IFEMResult femResult)
        {
            var xList = new List<double>();
            // The edge is in the element's local coordinates; each callee moves its points to
            // global coordinates itself.
            var edge = element.Mark.Geometry.GetEdge(lineIndex);
            // The start of the edge is always the first cut.
            xList.Add(0);
            foreach (var otherElement in otherElements)
            {
                // AABB test
                if (element.GetBoundingBox3D().IsIntersecting(otherElement.GetBoundingBox3D()))
                {
                    // An element whose box misses this one contributes no cuts and costs no edge
                    // tests.
                    var newXListForOtherElement = GetNewXListForOtherElement(element, edge, otherElement);
                    foreach (var d in newXListForOtherElement)
                    {
                        if (!xList.Contains(d))
                            xList.Add(d);
                    }
                }
            }

            foreach (var otherSupport in otherLineSupports)
            {
                var newXListForOtherLineSupport = GetNewXListForOtherLineSupport(element, edge, otherSupport);
                foreach (var d in newXListForOtherLineSupport)
                {
                    if (!xList.Contains(d))
                        xList.Add(d);
                }
            }

            foreach (var otherSupport in otherPointSupports)
            {
                var newXListForOtherPointSupport = GetNewXListForOtherPointSupport(element, femResult, edge, otherSupport);
                foreach (var d in newXListForOtherPointSupport)
                {
                    if (!xList.Contains(d))
                        xList.Add(d);
                }
            }

            // Length is appended without the duplicate check, so a collected cut equal to Length
            // appears twice; the caller's gap test then drops the zero-length piece.
            xList.Add(femResult.Length);
            return xList;
        }

        /// <summary>
        /// Same collection for a line support, except that other elements pass no bounding-box
        /// filter first.
        /// </summary>
        private List<double> GetNewXList(IEnumerable<IElementDefinition<ICoverMark>> otherElements,
            IEnumerable<ILineSupport> otherLineSupports,
            IEnumerable<IPointSupport> otherPointSupports,
            ILineSupport support,
            IFEMResult femResult)
        {
            var xList = new List<double>();
            xList.Add(0);
            foreach (var otherElement in otherElements)
            {
                var newXListForOtherElement = GetNewXListForOtherElement(support, otherElement);
                foreach (var d in newXListForOtherElement)
                {
                    if (!xList.Contains(d))
                        xList.Add(d);
                }
            }

            foreach (var otherSupport in otherLineSupports)
            {
                var newXListForOtherLineSupport = GetNewXListForOtherLineSupport(support, otherSupport);
                foreach (var d in newXListForOtherLineSupport)
                {
                    if (!xList.Contains(d))
                        xList.Add(d);
                }
            }

            foreach (var otherSupport in otherPointSupports)
            {
                var newXListForOtherPointSupport = GetNewXListForOtherPointSupport(support, femResult, otherSupport);
                foreach (var d in newXListForOtherPointSupport)
                {
                    if (!xList.Contains(d))
                        xList.Add(d);
                }
            }

            xList.Add(femResult.Length);
            return xList;
        }

        /// <summary>
        /// Returns the positions along this edge where straight boundary or hole edges of another
        /// element start, end or cross it. Returns an empty list when this edge is not a line.
        /// </summary>
        private IList<double> GetNewXListForOtherElement(IElementDefinition<ICoverMark> element, IEdge edge,
            IElementDefinition<ICoverMark> otherElement)
        {
            var xList = new List<double>();
            if (edge.EdgeType == EdgeType.Line)
            {
                // Edge endpoints in global coordinates; every distance returned is measured from
                // point1.
                var point1 = edge.Points[0].TransformLocalToGlobal(element.Element.Quaternion, element.Element.Placement);
                var point2 = edge.Points[1].TransformLocalToGlobal(element.Element.Quaternion, element.Element.Placement);
                // this line Plane
                var plane = element.Element.GetPlane();
                // Both planes are used only by TElement's crossing test.
                var otherPlane = otherElement.Element.GetPlane();
                // other line Geometry
                var otherGeometry = otherElement.Mark.Geometry;
                // The global edge length rejects cuts within .0001 of either end. Example: with
                // length 6, distances 0 and 2 yield only 2.
                var length = new Point3D(point1, point2).GetLength();
                // test edge versus each OuterGeometry Edges
                foreach (var otherEdge in otherGeometry.OuterGeometry.Edges)
                {
                    if (otherEdge.EdgeType == EdgeType.Line)
                    {
                        var otherpoint1 =
                            otherEdge.Points[0].TransformLocalToGlobal(otherElement.Element.Quaternion,
                                otherElement.Element.Placement);
                        var otherpoint2 =
                            otherEdge.Points[1].TransformLocalToGlobal(otherElement.Element.Quaternion,
                                otherElement.Element.Placement);
                        // For a collinear other edge, each of its endpoints that lies on this
                        // edge, tested back in this element's local frame, yields its distance
                        // from point1. For a non-collinear edge, TElement looks for a crossing
                        // instead.
                        if (HasEdgeInSameLine(point1, point2, otherpoint1, otherpoint2, edge.EdgeType,
                                otherEdge.EdgeType))
                        {
                            if (edge.IsPointOnEdge(otherpoint1.TransformGlobalToLocal(element.Element.Quaternion,
                                    element.Element.Placement)))
                            {
                                var len = new Point3D(point1, otherpoint1).GetLength();
                                if (len > .0001 && len < length - .0001)
                                {
                                    xList.Add(len);
                                }
                            }

                            if (edge.IsPointOnEdge(otherpoint2.TransformGlobalToLocal(element.Element.Quaternion,
                                    element.Element.Placement)))
                            {
                                var len = new Point3D(point1, otherpoint2).GetLength();
                                if (len > .0001 && len < length - .0001)
                                {
                                    xList.Add(len);
                                }
                            }
                        }
                        else
                        {
                            // test rotation
                            TElement(element, edge, otherElement, xList, point1, point2, plane, otherPlane, length,
                                otherEdge, otherpoint1, otherpoint2);
                        }
                    }
                }

                // test edge versus each Hole Edges
                foreach (var hole in otherGeometry.Holes)
                {
                    // Hole edges receive the same collinear and crossing tests as the outer
                    // boundary.
                    foreach (var otherEdge in hole.Edges)
                    {
                        if (otherEdge.EdgeType == EdgeType.Line)
                        {
                            var otherpoint1 =
                                otherEdge.Points[0].TransformLocalToGlobal(otherElement.Element.Quaternion,
                                    otherElement.Element.Placement);
                            var otherpoint2 =
                                otherEdge.Points[1].TransformLocalToGlobal(otherElement.Element.Quaternion,
                                    otherElement.Element.Placement);
                            if (HasEdgeInSameLine(point1, point2, otherpoint1, otherpoint2, EdgeType.Line,
                                    otherEdge.EdgeType))
                            {
                                if (edge.IsPointOnEdge(otherpoint1.TransformGlobalToLocal(element.Element.Quaternion,
                                        element.Element.Placement)))
                                {
                                    var len = new Point3D(point1, otherpoint1).GetLength();
                                    if (len > .0001 && len < length - .0001)
                                    {
                                        xList.Add(len);
                                    }
                                }

                                if (edge.IsPointOnEdge(otherpoint2.TransformGlobalToLocal(element.Element.Quaternion,
                                        element.Element.Placement)))
                                {
                                    var len = new Point3D(point1, otherpoint2).GetLength();
                                    if (len > .0001 && len < length - .0001)
                                    {
                                        xList.Add(len);
                                    }
                                }
                            }
                            else
                            {
                                // test rotation
                                TElement(element, edge, otherElement, xList, point1, point2, plane, otherPlane, length,
                                    otherEdge, otherpoint1, otherpoint2);
                            }
                        }
                    }
                }
            }

            return xList;
        }

        /// <summary>
        /// Variant for a line support. Start and End are taken as global points with no transform,
        /// and the on-line tests use IsPointOnLine with its wider .001 tolerance. Only collinear
        /// edges give cuts; crossing edges are not examined.
        /// </summary>
        private IList<double> GetNewXListForOtherElement(ILineSupport support,
            IElementDefinition<ICoverMark> otherElement)
        {
            var xList = new List<double>();
            var point1 = support.Start;
            var point2 = support.End;
            // other line Geometry
            var otherGeometry = otherElement.Mark.Geometry;
            // The support length bounds the accepted distances, with a margin of .0001 at both
            // ends.
            var length = new Point3D(point1, point2).GetLength();
            // test edge versus each OuterGeometry Edges
            foreach (var otherEdge in otherGeometry.OuterGeometry.Edges)
            {
                if (otherEdge.EdgeType == EdgeType.Line)
                {
                    var otherpoint1 =
                        otherEdge.Points[0].TransformLocalToGlobal(otherElement.Element.Quaternion,
                            otherElement.Element.Placement);
                    var otherpoint2 =
                        otherEdge.Points[1].TransformLocalToGlobal(otherElement.Element.Quaternion,
                            otherElement.Element.Placement);
                    if (HasEdgeInSameLine(point1, point2, otherpoint1, otherpoint2, EdgeType.Line,
                            otherEdge.EdgeType))
                    {
                        if (IsPointOnLine(point1, point2, otherpoint1))
                        {
                            var len = new Point3D(point1, otherpoint1).GetLength();
                            if (len > .0001 && len < length - .0001)
                            {
                                xList.Add(len);
                            }
                        }

                        if (IsPointOnLine(point1, point2, otherpoint2))
                        {
                            var len = new Point3D(point1, otherpoint2).GetLength();
                            if (len > .0001 && len < length - .0001)
                            {
                                xList.Add(len);
                            }
                        }
                    }
                }
            }

            // test edge versus each Hole Edges
            foreach (var hole in otherGeometry.Holes)
            {
                foreach (var otherEdge in hole.Edges)
                {
                    if (otherEdge.EdgeType == EdgeType.Line)
                    {
                        var otherpoint1 =
                            otherEdge.Points[0].TransformLocalToGlobal(otherElement.Element.Quaternion,
                                otherElement.Element.Placement);
                        var otherpoint2 =
                            otherEdge.Points[1].TransformLocalToGlobal(otherElement.Element.Quaternion,
                                otherElement.Element.Placement);
                        if (HasEdgeInSameLine(point1, point2, otherpoint1, otherpoint2, EdgeType.Line,
                                otherEdge.EdgeType))
                        {
                            if (IsPointOnLine(point1, point2, otherpoint1))
                            {
                                var len = new Point3D(point1, otherpoint1).GetLength();
                                if (len > .0001 && len < length - .0001)
                                {
                                    xList.Add(len);
                                }
                            }

                            if (IsPointOnLine(point1, point2, otherpoint2))
                            {
                                var len = new Point3D(point1, otherpoint2).GetLength();
                                if (len > .0001 && len < length - .0001)
                                {
                                    xList.Add(len);
                                }
                            }
                        }
                    }
                }
            }

            return xList;
        }

        /// <summary>
        /// Cuts where a line support lying on the same line as this edge starts or ends strictly
        /// inside the edge; an edge that is not a line gives none.
        /// </summary>
        private IList<double> GetNewXListForOtherLineSupport(IElementDefinition<ICoverMark> element, IEdge edge,
            ILineSupport otherSupport)
        {
            var xList = new List<double>();
            if (edge.EdgeType == EdgeType.Line)
            {
                var point1 = edge.Points[0].TransformLocalToGlobal(element.Element.Quaternion,
                    element.Element.Placement);
                var point2 =
                    edge.Points[1].TransformLocalToGlobal(element.Element.Quaternion, element.Element.Placement);
                var length = new Point3D(point1, point2).GetLength();
                var otherpoint1 = otherSupport.Start;
                var otherpoint2 = otherSupport.End;
                if (HasEdgeInSameLine(point1, point2, otherpoint1, otherpoint2, edge.EdgeType, EdgeType.Line))
                {
                    if (edge.IsPointOnEdge(otherpoint1.TransformGlobalToLocal(element.Element.Quaternion,
                            element.Element.Placement)))
                    {
                        var len = new Point3D(point1, otherpoint1).GetLength();
                        if (len > .0001 && len < length - .0001)
                        {
                            xList.Add(len);
                        }
                    }

                    if (edge.IsPointOnEdge(otherpoint2.TransformGlobalToLocal(element.Element.Quaternion,
                            element.Element.Placement)))
                    {
                        var len = new Point3D(point1, otherpoint2).GetLength();
                        if (len > .0001 && len < length - .0001)
                        {
                            xList.Add(len);
                        }
                    }
                }
            }

            return xList;
        }

        /// <summary>
        /// Cuts at each endpoint of otherSupport that lies on this support's segment. There is no
        /// collinearity test, so a support that merely ends on this one, at any angle, also cuts
        /// it.
        /// </summary>
        private IList<double> GetNewXListForOtherLineSupport(ILineSupport support, ILineSupport otherSupport)
        {
            var xList = new List<double>();
            var point1 = support.Start;
            var point2 = support.End;
            var length = new Point3D(point1, point2).GetLength();
            var otherpoint1 = otherSupport.Start;
            var otherpoint2 = otherSupport.End;
            if (IsPointOnLine(point1, point2, otherpoint1))
            {
                var len = new Point3D(point1, otherpoint1).GetLength();
                if (len > .0001 && len < length - .0001)
                {
                    xList.Add(len);
                }
            }

            if (IsPointOnLine(point1, point2, otherpoint2))
            {
                var len = new Point3D(point1, otherpoint2).GetLength();
                if (len > .0001 && len < length - .0001)
                {
                    xList.Add(len);
                }
            }

            return xList;
        }

        /// <summary>
        /// A point support lying on the edge produces cuts at neighbouring result placements, not
        /// at its own position. LineResults is read in steps of three from index 2. At least three
        /// entries are needed, since index 2 is read whenever the support sits at the start.
        /// </summary>
        private IList<double> GetNewXListForOtherPointSupport(IElementDefinition<ICoverMark> element, IFEMResult femResult, IEdge edge,
            IPointSupport otherSupport)
        {
            var xList = new List<double>();
            if (edge.EdgeType == EdgeType.Line)
            {
                var point1 = edge.Points[0].TransformLocalToGlobal(element.Element.Quaternion,
                    element.Element.Placement);
                var point2 =
                    edge.Points[1].TransformLocalToGlobal(element.Element.Quaternion, element.Element.Placement);
                var length = new Point3D(point1, point2).GetLength();
                var otherpoint1 = otherSupport.Position;
                // The global support position is moved into the element's local frame for
                // IsPointOnEdge.
                if (edge.IsPointOnEdge(otherpoint1.TransformGlobalToLocal(element.Element.Quaternion,
                        element.Element.Placement)))
                {
                    var len = new Point3D(point1, otherpoint1).GetLength();
                    // Support at the start: cut at entry 2's placement, or at entry 5's when entry
                    // 2 is within .1 of the start and there are six or more entries. Example:
                    // entry 2 at 0.05 and entry 5 at 0.4 give a cut at 0.4.
                    if (len <= 0.0001)
                    {
                        if (femResult.LineResults[2].Placement <= .1 && femResult.LineResults.Count >= 6)
                        {
                            xList.Add(femResult.LineResults[5].Placement);
                        }
                        else
                        {
                            xList.Add(femResult.LineResults[2].Placement);
                        }
                    }

                    // Support at the end, judged against femResult.Length rather than the edge
                    // length: cut at entry Count-3, or at Count-6 when Count-3 is within .1 of the
                    // end. Example: Count 9, Length 6 and entry 6 at 5.95 give entry 3's
                    // placement.
                    if (len >= femResult.Length - 0.0001)
                    {
                        if (femResult.LineResults.Count >= 6 &&
                            femResult.Length - femResult.LineResults[femResult.LineResults.Count - 3].Placement <= .1)
                        {
                            xList.Add(femResult.LineResults[femResult.LineResults.Count - 6].Placement);
                        }
                        else
                        {
                            xList.Add(femResult.LineResults[femResult.LineResults.Count - 3].Placement);
                        }
                    }

                    // An interior support matching entry i within .0001 gets cuts at entries i-2
                    // and i+3, so one piece spans it. Example: with Count 9, i takes 2 and 5; a
                    // match at 5 cuts at entries 3 and 8.
                    for (var i = 2; i < femResult.LineResults.Count - 3; i += 3)
                    {
                        if (len > femResult.LineResults[i].Placement - .0001 &&
                            len < femResult.LineResults[i].Placement + .0001)
                        {
                            xList.Add(femResult.LineResults[i - 2].Placement);
                            xList.Add(femResult.LineResults[i + 3].Placement);
                        }
                    }
                }
            }

            return xList;
        }

        /// <summary>
        /// Same placement rules as the element overload, with the position tested by IsPointOnLine
        /// against the support's Start and End.
        /// </summary>
        private IList<double> GetNewXListForOtherPointSupport(ILineSupport support, IFEMResult femResult, IPointSupport otherSupport)
        {
            var xList = new List<double>();
            var point1 = support.Start;
            var point2 = support.End;
            var length = new Point3D(point1, point2).GetLength();
            var otherpoint1 = otherSupport.Position;
            if (IsPointOnLine(point1, point2, otherpoint1))
            {
                var len = new Point3D(point1, otherpoint1).GetLength();
                if (len <= 0.0001)
                {
                    if (femResult.LineResults[2].Placement <= .1 && femResult.LineResults.Count >= 6)
                    {
                        xList.Add(femResult.LineResults[5].Placement);
                    }
                    else
                    {
                        xList.Add(femResult.LineResults[2].Placement);
                    }
                }

                if (len >= femResult.Length - 0.0001)
                {
                    if (femResult.LineResults.Count >= 6 &&
                        femResult.Length - femResult.LineResults[femResult.LineResults.Count - 3].Placement <= .1)
                    {
                        xList.Add(femResult.LineResults[femResult.LineResults.Count - 6].Placement);
                    }
                    else
                    {
                        xList.Add(femResult.LineResults[femResult.LineResults.Count - 3].Placement);
                    }
                }

                for (var i = 2; i < femResult.LineResults.Count - 3; i += 3)
                {
                    if (len > femResult.LineResults[i].Placement - .0001 &&
                        len < femResult.LineResults[i].Placement + .0001)
                    {
                        xList.Add(femResult.LineResults[i - 2].Placement);
                        xList.Add(femResult.LineResults[i + 3].Placement);
                    }
                }
            }

            return xList;
        }

        /// <summary>
        /// Adds the point where a non-collinear other edge crosses this edge. This happens only
        /// when the other element lies in a different plane that holds both endpoints of this edge.
        /// The crossing must lie on both edges, each checked in its own element's local frame.
        /// </summary>
        private static void TElement(IElementDefinition<ICoverMark> element, IEdge edge, IElementDefinition<ICoverMark> otherElement,
            List<double> xList,
            Point3D point1, Point3D point2, Plane plane, Plane otherPlane, double length, IEdge otherEdge,
            Point3D otherpoint1, Point3D otherpoint2)
        {
            // on around rotation, the base will create T element.
            if (!otherPlane.Equals(plane) && otherPlane.IsPointOnPlane(point1, 5) &&
                otherPlane.IsPointOnPlane(point2, 5))
            {
                // Returns null unless both edges are lines.
                var intersectionPoint =
                    EdgeIntersectionPoint(point1, point2, otherpoint1, otherpoint2, edge, otherEdge);

                // Casting to object makes this a reference null test, bypassing any == operator
                // that Point3D defines.
                if ((object)intersectionPoint != null && edge.IsPointOnEdge(
                        intersectionPoint.TransformGlobalToLocal(element.Element.Quaternion,
                            element.Element.Placement))
                    && otherEdge.IsPointOnEdge(intersectionPoint.TransformGlobalToLocal(
                        otherElement.Element.Quaternion, otherElement.Element.Placement)))
                {
                    // the distance from the start point to the intersection point place the intersection point
                    var dist = new Point3D(point1, intersectionPoint).GetLength();
                    // Crossings within .0001 of either end are skipped, since those ends are
                    // already the cuts 0 and Length.
                    if (dist > .0001 && dist < length - .0001)
                    {
                        xList.Add(dist);
                    }
                }
            }
        }

        /// <summary>
        /// Has common edge in the same line
        /// </summary>
        /// <param name="point1">Global point1</param>
        /// <param name="point2">Global point2</param>
        /// <param name="otherpoint1">Other global point1</param>
        /// <param name="otherpoint2">Other global point2</param>
        /// <param name="edgeType">Edge type</param>
        /// <param name="otherEdgeType">Other edge type</param>
        /// <returns></returns>
        private bool HasEdgeInSameLine(Point3D point1, Point3D point2, Point3D otherpoint1, Point3D otherpoint2,
            EdgeType edgeType,
            EdgeType otherEdgeType)
        {
            // True only when both edges are lines and both other endpoints are within .0001 of the
            // line through point1 and point2, as DistanceFromPointToLine measures it. Whether the
            // segments overlap is left to the callers' on-edge tests.
            return edgeType == EdgeType.Line && otherEdgeType == EdgeType.Line &&
                   point1.DistanceFromPointToLine(point2, otherpoint1) < .0001 &&
                   point1.DistanceFromPointToLine(point2, otherpoint2) < .0001;
        }

        /// <summary>
        /// Returns null unless both edges are straight lines; otherwise it returns whatever
        /// GetIntersection gives for the two lines, and callers test that result for null as well.
        /// </summary>
        public static Point3D EdgeIntersectionPoint(Point3D point1, Point3D point2, Point3D otherPoint1,
            Point3D otherPoint2, IEdge edge, IEdge otherEdge)
        {
            if (edge.EdgeType == EdgeType.Line && otherEdge.EdgeType == EdgeType.Line)
            {
                var line1 = Line3D.NewLine().StartPoint(point1).EndPoint(point2);
                var line2 = Line3D.NewLine().StartPoint(otherPoint1).EndPoint(otherPoint2);
                return line1.GetIntersection(line2);
            }

            return null;
        }

        /// <summary>
        /// A point counts as on the segment only if it lies inside the endpoints' bounding box
        /// padded by .001 on each axis and is within .001 of the line. Example: from (0,0,0) to
        /// (4,0,0), point (5,0,0) lies on the line but fails the box, because 5 &gt; 4.001.
        /// </summary>
        public static bool IsPointOnLine(Point3D point1, Point3D point2, Point3D point)
        {
            // AABB test
            if (point.X > Math.Min(point1.X, point2.X) - .001 && point.X < Math.Max(point1.X, point2.X) + .001 &&
                point.Y > Math.Min(point1.Y, point2.Y) - .001 && point.Y < Math.Max(point1.Y, point2.Y) + .001 &&
                point.Z > Math.Min(point1.Z, point2.Z) - .001 && point.Z < Math.Max(point1.Z, point2.Z) + .001)
            {
                if (point1.DistanceFromPointToLine(point2, point) < .001)
                    return true;
            }

            return false;
        }
    }
}
