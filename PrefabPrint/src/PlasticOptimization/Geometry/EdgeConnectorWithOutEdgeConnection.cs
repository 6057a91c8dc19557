/*
 * Cuts a plastic edge into the pieces that lie inside another shell's outline and attaches them to
 * that shell as extra edges with a fixed placeholder connection. AddFakeEdgeToOtherPlasticElement
 * stores the shell's rotation, placement and mark geometry in fields. TransformLineToElement,
 * RemoveLineSegmentsWhichIsDefined and AddFakeEdges then run in that order, reading those fields
 * and fakeEdgesToAdd. Each call overwrites that state, so an instance can serve several shells one
 * after another.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Stiffness;
using Domain.Services.Element;
using PrefabPrint.PlasticOptimization.Elements;

#endregion

namespace PrefabPrint.PlasticOptimization.Geometry {
    public class EdgeConnectorWithOutEdgeConnection {
        private readonly PlasticEdge                           edge;
        private          Quaternion                  quaternion;
        private          Point3D                     placement;
        private          IGeometry                   geometry;
        private          List<LineSegment2D>         fakeEdgesToAdd;
        /// <summary>
        /// One connection object, built in the constructor, is passed to every AddEdge call this
        /// instance makes: unknown stiffness in all directions except MovingLocalX, which gets 10^7
        /// for both of its values.
        /// </summary>
        private readonly Domain.Models.Dimension.EdgeConnection.EdgeConnection fakeEdgeConnection;

        public EdgeConnectorWithOutEdgeConnection(PlasticEdge edge) {
            fakeEdgeConnection = new Domain.Models.Dimension.EdgeConnection.EdgeConnection {
                Stiffnesses =
                    new Stiffnesses(StiffnessPredefined.UnknownStiffnessInAllDirections)
            };
            fakeEdgeConnection.Stiffnesses.MovingLocalX =
                new Stiffness(Math.Pow(10, 7), Math.Pow(10, 7));
            this.edge = edge;
        }

        /// <summary>
        /// Returns false when no piece longer than 0.001 falls inside the shell, or when outer
        /// edges that already have a connection type cover every piece. Otherwise it returns true,
        /// even if AddFakeEdges then skips every piece as a duplicate.
        /// </summary>
        public bool AddFakeEdgeToOtherPlasticElement(PlasticShellElement plasticShellElement) {
            IElementDefinition<ICoverMark> shell              = plasticShellElement.GetShell();
            quaternion = shell.Element.Quaternion;
            placement  = shell.Element.Placement;
            geometry   = shell.Mark.Geometry;

            var edgeLineSegment2DOnElement = TransformLineToElement();
            var lineSegmentIntersections = geometry
                                           .GetLineSegmentInsideGeometry(edgeLineSegment2DOnElement)
                                           .Where(x => 0.001 < x.GetLength())
                                           .ToList();
            var lineSegmentIntersectionsWithShell = new List<LineSegment2D>();
            // Drops repeated pieces by Equals, keeping the first of each in the order the geometry
            // returned them.
            foreach (var lineSegment2D in lineSegmentIntersections) {
                if (!lineSegmentIntersectionsWithShell.Any(x => x.Equals(lineSegment2D))) {
                    lineSegmentIntersectionsWithShell.Add(lineSegment2D);
                }
            }

            if (!lineSegmentIntersectionsWithShell.Any()) {
                return false;
            }

            RemoveLineSegmentsWhichIsDefined(edgeLineSegment2DOnElement, lineSegmentIntersectionsWithShell);
            if (!fakeEdgesToAdd.Any()) {
                return false;
            }

            AddFakeEdges(plasticShellElement);
            return true;
        }

        private LineSegment2D TransformLineToElement() {
            // Both end points are moved from global coordinates into the shell's local frame, so
            // the segment can be compared with the shell's 2D mark geometry.
            var pt1 = edge.Get3DLineSegment().Point1.TransformGlobalToLocal(quaternion, placement);
            var pt2 = edge.Get3DLineSegment().Point2.TransformGlobalToLocal(quaternion, placement);

            return LineSegment2D.NewLineSegment().Point1(pt1).Point2(pt2);
        }

        private void RemoveLineSegmentsWhichIsDefined(LineSegment2D edgeLineSegment2DOnElement,
                                                      IReadOnlyCollection<LineSegment2D>
                                                          lineSegmentIntersectionsWithShell) {
            // These are outer edges with a non-empty EdgeConnectionType that are parallel to and
            // intersect the edge. Their segments are cut out of every piece; when there are none,
            // the pieces are kept whole.
            var pltLineSegmentsWithEdges =
                geometry.OuterGeometry.Edges.Where(x => x.EdgeConnectionType != Guid.Empty &&
                                                        x.IsParallel(edgeLineSegment2DOnElement) &&
                                                        x.IsIntersecting(edgeLineSegment2DOnElement))
                        .Select(x => x.GetLineSegment()).ToList();
            fakeEdgesToAdd = new List<LineSegment2D>();
            if (pltLineSegmentsWithEdges.Any()) {
                foreach (var lineSegment2D in lineSegmentIntersectionsWithShell) {
                    fakeEdgesToAdd.AddRange(lineSegment2D.RemovePartOfLineSegment(pltLineSegmentsWithEdges, 6));
                }
            } else {
                fakeEdgesToAdd.AddRange(lineSegmentIntersectionsWithShell);
            }
        }

        private void AddFakeEdges(PlasticShellElement plasticShellElement) {
            foreach (var lineSegment2D in fakeEdgesToAdd) {
                var lineSegment3D =
                    LineSegment3D.NewLineSegment()
                               .Point1(lineSegment2D.Point1.TransformLocalToGlobal(quaternion, placement))
                               .Point2(lineSegment2D
                                          .Point2
                                          .TransformLocalToGlobal(quaternion, placement));
                // A piece is skipped when the shell already has an edge with an equal 3D segment,
                // or a parallel edge whose bounding box passes IsBoxInside against the piece's
                // box.
                if (!plasticShellElement.GetEdges().Any(x => x.Get3DLineSegment().Equals(lineSegment3D)) &&
                    !plasticShellElement.GetEdges().Any(x => x.Get3DLineSegment().GetBoundingBox3D().IsBoxInside(
                                                             lineSegment3D.GetBoundingBox3D()) &&
                                                        x.Get3DLineSegment().IsParallel(lineSegment3D))) {
                    var direction = lineSegment3D.Get3DDirection();
                    // The second axis is the cross product of the edge direction with the shell
                    // plane's normal, giving a vector in the shell plane at right angles to the
                    // edge.
                    var crossPoint = direction.DeepCopy()
                                             .CrossProduct(
                                                           plasticShellElement
                                                              .GetShell()
                                                              .GetPlane().NormalVector3D);
                    var edgeCoordinateSystem =  new Common.Math.Matrix3X3(direction, crossPoint);
                    plasticShellElement.AddEdge(0d, lineSegment3D, fakeEdgeConnection, edgeCoordinateSystem,0,true);
                }
            }
        }
    }
}
