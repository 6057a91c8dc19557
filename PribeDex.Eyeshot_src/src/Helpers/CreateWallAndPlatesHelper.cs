/*
 * Converts a cover mark's outline, openings and holes into an element geometry with recesses, and
 * builds a placed transformation for each instance. CreateNewElementGeometry sets sizes from the
 * outline's XY extents and the thickness, then adds one polygon recess per opening contour of the
 * outer geometry, followed by one recess per hole. A single counter passed by ref numbers all
 * these recesses in that order, starting from 0. Polygon outlines go through
 * ConvertContourToEyeshotContour, which builds a closed, rounded point list with arc bulges.
 */
namespace PribeDex.Eyeshot_src.Helpers
{
    using System.Collections.Generic;
    using System.Linq;

    using Common.Geometry;

    using Domain.DataTransferObject.Enums;
    using Domain.Models.Dimension.GeometryParts;
    using Domain.Models.Dimension.Mark.Covers;
    using Domain.Services.Element;

    using Enums;

    using ModelBuilderData;

    using static System.Math;

    public class CreateWallAndPlatesHelper
    {
        public ElementTransformation CreateNewElementTransformation(
            IElementDefinition<ICoverMark> elementDefinition,
            int id,
            Point3D offsetToShellCorner)
        {
            // The caller supplies the shell-corner offset; the corner position is multiplied by
            // 1000 with no section-center shift.
            var startPoint = elementDefinition.Element.GetShellCorner(offsetToShellCorner).Scale(1000);
            var normalVector = elementDefinition.Element.Quaternion.GetLeftVector();
            var directionVector = elementDefinition.Element.Quaternion.GetUpVector();

            // Direction takes the left vector and Normal the up vector, whatever the local
            // variable names suggest.
            return new ElementTransformation
                       {
                           ElementMark = elementDefinition.Mark.Name,
                           Building = "1",
                           Id = id,
                           Level = elementDefinition.GetStorey().Name,
                           DirectionX = normalVector.X,
                           DirectionY = normalVector.Y,
                           DirectionZ = normalVector.Z,
                           IsManual = false,
                           NormalX = directionVector.X,
                           NormalY = directionVector.Y,
                           NormalZ = directionVector.Z,
                           PositionX = startPoint.X,
                           PositionY = startPoint.Y,
                           PositionZ = startPoint.Z,
                           Rotation = 0
                       };
        }

        public void CreateNewElementGeometry(ElementGeometry element, ICoverMark mark, double thickness, string materialName)
        {
            var sizes = mark.Geometry.OuterGeometry.GetMaximumSizesXY();
            // The scaled, rounded size comes from a copy, and it is the unscaled sizes value that
            // is passed on to AddRecessesForOuterGeometry; extents of 2.4 by 3.0 give Length 2400
            // and Height 3000.
            var maxSize = sizes.DeepCopy().Scale(1000).Round(0);
            var currentHoleId = 0;

            element.ElementMark = mark.Name;
            element.ElementMarkGuid = mark.Guid;
            element.ElementType = mark.Type;
            element.Length = maxSize.X;
            element.Height = maxSize.Y;
            // Width is the thickness, not an outline extent: a thickness of 0.2 gives 200.
            element.Width = thickness * 1000;
            element.AngleLeft = 0;
            element.AngleRight = 0;
            element.MaterialName = materialName;
            element.Instances = new List<ElementTransformation>();
            element.Recesses = new List<Recess>();

            // The outer-geometry openings are numbered first, so with two openings they take ids 0
            // and 1 and the first hole gets 2.
            AddRecessesForOuterGeometry(element, mark, thickness, sizes, ref currentHoleId);

            // When there are no holes, only the outer-geometry recesses remain.
            if (mark.Geometry.Holes == null)
            {
                return;
            }

            foreach (var hole in mark.Geometry.Holes)
            {
                CreateHole(element, hole, thickness, ref currentHoleId);
            }
        }

        private static void AddRecessesForOuterGeometry(ElementGeometry element, ICoverMark mark, double thickness, Point2D maxSize, ref int holeId)
        {
            foreach (var contour in mark.Geometry.GetOuterGeometryOpeningContours())
            {
                AddRecess(element, thickness, contour.Edges.ToList(), ref holeId);
            }
        }

        /// <summary>
        /// An arc always emits its start point with a bulge of tan(sweep/4) and its end point with
        /// bulge 0. A line emits its start only when it is the contour's first edge, then its end,
        /// so consecutive lines share their joint points. All coordinates are scaled by 1000 and
        /// rounded to whole numbers.
        /// </summary>
        private static IEnumerable<GeometryPoint> ConvertEdgeToGeometryPoint(IEdge edge, bool firstPoint)
        {
            var points = new List<GeometryPoint>();
            var startPoint = edge.GetStartPoint2D().Scale(1000).Round(0);
            var endPoint = edge.GetEndPoint2D().Scale(1000).Round(0);

            if (edge.EdgeType == EdgeType.Arc)
            {
                points.Add(new GeometryPoint
                               {
                                   X = startPoint.X,
                                   Y = startPoint.Y,
                                   Bulge = Tan((edge.EndAngle - edge.StartAngle) / 4),
                                   Edge = EdgeType.Arc.ToString()
                               });
                points.Add(new GeometryPoint { X = endPoint.X, Y = endPoint.Y, Bulge = 0, Edge = EdgeType.Line.ToString() });
            }
            else
            {
                if (firstPoint)
                {
                    points.Add(new GeometryPoint { X = startPoint.X, Y = startPoint.Y, Bulge = 0, Edge = EdgeType.Line.ToString() });
                }

                points.Add(new GeometryPoint { X = endPoint.X, Y = endPoint.Y, Bulge = 0, Edge = EdgeType.Line.ToString() });
            }

            return points;
        }

        private static void AddRecess(ElementGeometry element, double thickness, IReadOnlyCollection<IEdge> edges, ref int holeId)
        {
            var contour = new Contour { Edges = edges };
            // The contour's bounding box, scaled and rounded, gives the recess extents X1/Y1 to
            // X2/Y2.
            var minSize = contour.GetMinimumSizesXY().Scale(1000).Round(0);
            var maxSize = contour.GetMaximumSizesXY().Scale(1000).Round(0);
            var recess = new Recess
                             {
                                 Points = ConvertContourToEyeshotContour(edges),
                                 Id = holeId,
                                 Material = string.Empty,
                                 Countersinking = 1000 * thickness + 1,
                                 Type = RecessType.Polygon,
                                 Side = SideType.Front,
                                 RecessCutOut = 1,
                                 DimensionType = DimensionType.EdgeAndExtents,
                                 X1 = minSize.X,
                                 Y1 = minSize.Y,
                                 X2 = maxSize.X,
                                 Y2 = maxSize.Y
                             };

            // The id is used before it is incremented, so the next recess gets the following
            // number.
            holeId++;
            element.Recesses.Add(recess);
        }

        /// <summary>
        /// For a square of four lines this yields the first start, four ends and one more copy of
        /// the first start, six points in all. The closing point is added after the loop, whatever
        /// the last edge's end was.
        /// </summary>
        private static List<GeometryPoint> ConvertContourToEyeshotContour(IReadOnlyCollection<IEdge> edges)
        {
            var points = new List<GeometryPoint>();
            var firstPoint = true;

            foreach (var edge in edges)
            {
                points.AddRange(ConvertEdgeToGeometryPoint(edge, firstPoint));
                firstPoint = false;
            }

            // First() is called on the edge collection, so the contour needs at least one edge.
            var startPoint = edges.First().GetStartPoint2D().Scale(1000).Round(0);
            points.Add(
                       new GeometryPoint
                           {
                               X = startPoint.X,
                               Y = startPoint.Y,
                               Bulge = 0,
                               Edge = EdgeType.Line.ToString()
                           });
            return points;
        }

        private static void CreateHole(ElementGeometry element, IContour hole, double thickness, ref int holeId)
        {
            // A hole with exactly one edge becomes a circular recess positioned from the first
            // entry of that edge's Points; every other hole becomes a polygon recess through
            // AddRecess.
            if (hole.Edges.Count() == 1)
            {
                var pointCenter = hole.Edges.First().Points.First().DeepCopy().Scale(1000);
                var recess = new Recess
                                 {
                                     Type = RecessType.Circular,
                                     Diameter = hole.Edges.First().Radius * 2 * 1000,
                                     X1 = pointCenter.X,
                                     Y1 = pointCenter.Y,
                                     DimensionType = DimensionType.Center,
                                     Points = new List<GeometryPoint>(),
                                     Id = holeId,
                                     Material = string.Empty,
                                     Countersinking = 1000 * thickness + 1,
                                     Side = SideType.Front,
                                     RecessCutOut = 1
                                 };
                holeId++;
                element.Recesses.Add(recess);
            }
            else
            {
                AddRecess(element, thickness, hole.Edges.ToList(), ref holeId);
            }
        }
    }
}
