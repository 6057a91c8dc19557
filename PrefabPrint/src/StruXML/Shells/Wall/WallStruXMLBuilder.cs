/*
 * Turns wall-type slab definitions into shell entries in the shared fluent StruXML document. For
 * each wall, AddWall sets the name, guid, material, thickness, placement and local axes. It then
 * feeds the outer contour through AddContour, adds each hole contour through AddHoles, sets the
 * alignment from the first physical alignment point and builds the slab. The fluent chain must
 * follow that order, because each Build step returns the builder the next step needs: outer
 * geometry, then BuildContour, holes, BuildGeometry, alignment and BuildSlab.
 */
namespace PrefabPrint.StruXML.Shells.Wall {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Common.Geometry;
    using Common.InversionOfControl.Base;
    using Domain.DataTransferObject.Enums;
    using Domain.Models.Dimension.GeometryParts;
    using Domain.Models.Dimension.Mark.Covers;
    using Domain.Models.Dimension.Mark.Slabs;
    using Domain.Services.Element;
    using Fluent.StruXML;
    using Fluent.StruXML.Geometry.Builder.Contour;
    using Fluent.StruXML.Shells.Geometry;
    using Fluent.StruXML.Shells.Walls;

    public class WallStruXMLBuilder {
        private readonly IFluentStruXML fluentStruXML;

        public WallStruXMLBuilder(IFluentStruXML fluentStruXML) {
            this.fluentStruXML = fluentStruXML;
        }

        /// <summary>
        /// Only marks whose type is ElementType.Wall are written; any other slab in the sequence is
        /// skipped without notice.
        /// </summary>
        public void AddWalls(IEnumerable<IElementDefinition<ISlabMark>> slabs) {
            foreach (var slab in slabs.Where(x => x.Mark.Type == ElementType.Wall)) {
                this.AddWall(slab);
            }
        }

        private void AddWall(IElementDefinition<ISlabMark> slab) {
            var geometry = slab.Element.Placement;
            // The shell's local X axis comes from the quaternion's left vector and its local Y
            // axis from its up vector, so the 2D contour coordinates below are read in that frame.
            var localX = slab.Element.Quaternion.GetLeftVector();
            var localY = slab.Element.Quaternion.GetUpVector();
            var geometryBuilder = this.fluentStruXML.AddShell()
                .SetName(slab.Element.Name)
                .SetGuid(slab.Element.Guid)
                .Wall().SetMaterialGuid(slab.Mark.Material)
                .SetThickness(slab.Mark.Thickness)
                .SetPlacement(geometry.X, geometry.Y, geometry.Z)
                .SetLocalX(localX.X, localX.Y, localX.Z)
                .SetLocalY(localY.X, localY.Y, localY.Z)
                .OuterGeometry();
            AddContour(geometryBuilder, slab.Mark.Geometry.OuterGeometry);
            // First() throws if PhysicalAlignment is empty, and any alignment points after the
            // first are ignored.
            var alignment = slab.Mark.PhysicalAlignment.First();
            // BuildContour closes the outer contour and returns the hole builder; AddHoles then
            // hands back the slab builder that the alignment and BuildSlab calls need.
            var slabBuilder = AddHoles(geometryBuilder.BuildContour(), slab.Mark.Geometry.Holes);
            Alignment(slabBuilder, alignment);
            slabBuilder.BuildSlab();
        }

        /// <summary>
        /// Each edge becomes one contour edge carrying its edge-connection guid and its start and
        /// end joined flags. Lines use the 2D start and end points, while arcs and circles use
        /// Points[0] as the centre with Radius, and arcs also take start and end angles. Any other
        /// edge type is logged as fatal and throws ArgumentOutOfRangeException, which aborts the
        /// wall part-way through its contour.
        /// </summary>
        private static void AddContour(IContourBuilder<IHoleBuilder<ISlabBuilder>> geometryBuilder,
            IContour contour) {
            foreach (var edge in contour.Edges) {
                // Both points are computed for every edge, but only the line case uses them.
                var startPoint = edge.GetStartPoint2D();
                var endPoint = edge.GetEndPoint2D();

                switch (edge.EdgeType) {
                    case EdgeType.Line: {
                        geometryBuilder.AddLine().StartPoint(startPoint.X, startPoint.Y)
                            .EndPoint(endPoint.X, endPoint.Y)
                            .EdgeConnectionGuid(edge.EdgeConnectionType)
                            .IsStartPointJoined(edge.IsStartPointJoined)
                            .IsEndPointJoined(edge.IsEndPointJoined).BuildEdgeConnection();
                        break;
                    }
                    case EdgeType.Arc: {
                        geometryBuilder.AddArc().Center(edge.Points[0].X, edge.Points[0].Y).Radius(edge.Radius)
                            .StartAngle(edge.StartAngle).EndAngle(edge.EndAngle)
                            .EdgeConnectionGuid(edge.EdgeConnectionType)
                            .IsStartPointJoined(edge.IsStartPointJoined)
                            .IsEndPointJoined(edge.IsEndPointJoined).BuildEdgeConnection();
                        break;
                    }
                    case EdgeType.Circle: {
                        geometryBuilder.AddCircle().Center(edge.Points[0].X, edge.Points[0].Y).Radius(edge.Radius)
                            .EdgeConnectionGuid(edge.EdgeConnectionType)
                            .IsStartPointJoined(edge.IsStartPointJoined)
                            .IsEndPointJoined(edge.IsEndPointJoined).BuildEdgeConnection();
                        break;
                    }
                    default: {
                        IoC.Logger.Fatal("The given edge type is not supported");
                        throw new ArgumentOutOfRangeException("The given edge type is not supported");
                    }
                }
            }
        }

        /// <summary>
        /// Each hole opens a fresh contour through AddHole. With no holes, BuildGeometry still runs
        /// and the slab keeps only its outer contour.
        /// </summary>
        private static ISlabBuilder AddHoles(IHoleBuilder<ISlabBuilder> holeBuilder, IEnumerable<IContour> holes) {
            foreach (var hole in holes) {
                AddContour(holeBuilder.AddHole(), hole);
            }
            return holeBuilder.BuildGeometry();
        }

        /// <summary>
        /// Only the Y of the alignment point matters, and X is ignored. A Y within 1e-6 of zero
        /// gives Center, a negative Y gives Bottom and a positive Y gives Top. For example, Y =
        /// -0.0000005 gives Center, Y = -0.01 gives Bottom and Y = 0.2 gives Top.
        /// </summary>
        private static void Alignment(ISlabBuilder slabBuilder, Point2D alignment) {
            if (Math.Abs(alignment.Y) < Math.Pow(10, -6)) {
                slabBuilder.SetAlignment().Center();
                return;
            }
            if (alignment.Y < 0) {
                slabBuilder.SetAlignment().Bottom();
                return;
            }

            slabBuilder.SetAlignment().Top();
        }
    }
}
