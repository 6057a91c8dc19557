/*
 * Turns a bar element definition and its cross-section into beam records: one section geometry per
 * generated section mark and one transformation per placed instance. CreateNewSectionGeometry
 * fills sizes, length and fixed defaults, then SetSection picks either a circular parameter set or
 * a user-defined polygon converted from the outer contour's edges.
 * CreateNewBeamElementTransformation places an instance at the shell corner shifted by the section
 * center, and SetOrientation then fills direction and normal from the element's quaternion.
 * Positions and sizes are multiplied by 1000 on the way out; direction vectors are not.
 */
namespace PribeDex.Eyeshot_src.Helpers
{
    using System.Collections.Generic;
    using System.Linq;

    using Common.Geometry;
    using Common.Interfaces.Geometry;

    using Domain.DataTransferObject.Enums;
    using Domain.Models.Dimension;
    using Domain.Models.Dimension.ElementDefinition;
    using Domain.Models.Dimension.GeometryParts;
    using Domain.Models.Dimension.Mark.Bars;
    using Domain.Models.Dimension.Section;
    using Domain.Services.Element;

    using Enums;

    using ModelBuilderData;

    using static System.Math;

    using SectionGeometry = ModelBuilderData.SectionGeometry;

    public class CreateBeamHelper
    {
        /// <summary>
        /// Builds one placed instance from the caller's id; Building is fixed to "1", Rotation to 0
        /// and IsManual to false.
        /// </summary>
        public ElementTransformation CreateNewBeamElementTransformation(
            IElementDefinition<IBarLocationMark> bar,
            int id,
            ISection section)
        {
            var offsetToShellCorner = bar.Mark.GetOffsetToShellCorner(section.Geometry.OuterGeometry);
            var sectionCenter = section.Geometry.GetBoundingBox2D().GetCenter();
            // The section's 2D center is put into the local Y/Z plane with X = 0 and rotated by
            // the element's quaternion, so the shift follows the bar's orientation; a center of
            // (0.1, 0.2) becomes the local point (0, 0.1, 0.2) before rotation.
            var rotatedSectionCenter = new Point3D(0, sectionCenter.X, sectionCenter.Y).TransformPoint(bar.Element.Quaternion);
            // The rotated center is added before scaling so that corner and center are in the same
            // units, and only the sum is multiplied by 1000.
            var startPoint = bar.Element.GetShellCorner(offsetToShellCorner).Add(rotatedSectionCenter).Scale(1000);

            var transformation = new ElementTransformation
                                     {
                                         ElementMark = bar.Mark.Name,
                                         Building = "1",
                                         Id = id,
                                         Level = bar.GetStorey().Name,
                                         IsManual = false,
                                         PositionX = startPoint.X,
                                         PositionY = startPoint.Y,
                                         PositionZ = startPoint.Z,
                                         Rotation = 0
                                     };

            // Direction and normal are filled only here, after the object is built.
            SetOrientation(transformation, bar.Element, section);
            return transformation;
        }

        public void CreateNewSectionGeometry(SectionGeometry section, ISection startSection, IBarLocationMark barMark, string material, int id)
        {
            // All four width and height fields come from the outer contour's XY extents times
            // 1000, so extents of 0.3 by 0.5 give 300 and 500.
            var maxSize = startSection.Geometry.OuterGeometry.GetMaximumSizesXY().Scale(1000);

            section.AngleLeft = 0;
            section.AngleRight = 0;
            section.Cores = new List<CoreGeometry>();
            // The id suffix gives each generated section its own mark for the same bar mark: mark
            // B1 with id 4 gives B1_4.
            section.ElementMark = $"{barMark.Name}_{id}";
            section.ElementMarkGuid = barMark.Guid;
            section.ElementType = ElementType.Beam;
            section.Instances = new List<ElementTransformation>();
            // Only a line edge yields a length, built from its start and end points and scaled by
            // 1000; arcs and any other edge type leave Length at 0.
            section.Length = barMark.Edge.EdgeType == EdgeType.Line
                                 ? new Point2D(barMark.Edge.GetStartPoint2D(), barMark.Edge.GetEndPoint2D())
                                       .Scale(1000)
                                       .GetLength()
                                 : 0;
            section.MaterialName = material;
            section.Recesses = new List<Recess>();
            section.RidgeDistance = 0;
            section.RidgeType = SectionGeometry.RIDGE_ZERO;
            section.SectionHeight = maxSize.Y;
            section.SectionPoints = new List<GeometryPoint>();
            section.SectionWidth = maxSize.X;
            section.Width = maxSize.X;
            section.Height = maxSize.Y;

            // SetSection appends polygon points to the SectionPoints list assigned above, so it
            // has to run after that assignment.
            SetSection(section, startSection.Geometry.OuterGeometry, maxSize);
        }

        /// <summary>
        /// Circular sections use the forward vector as direction and the left vector as normal;
        /// every other shape swaps the two.
        /// </summary>
        private static void SetOrientation(ElementTransformation elementTransformation, IElement element, ISection section)
        {
            var forwardVector = element.Quaternion.GetForwardVector();
            var leftVector = element.Quaternion.GetLeftVector();

            if (section.Geometry.OuterGeometry.IsCircle())
            {
                elementTransformation.DirectionX = forwardVector.X;
                elementTransformation.DirectionY = forwardVector.Y;
                elementTransformation.DirectionZ = forwardVector.Z;
                elementTransformation.NormalX = leftVector.X;
                elementTransformation.NormalY = leftVector.Y;
                elementTransformation.NormalZ = leftVector.Z;
            }
            else
            {
                elementTransformation.DirectionX = leftVector.X;
                elementTransformation.DirectionY = leftVector.Y;
                elementTransformation.DirectionZ = leftVector.Z;
                elementTransformation.NormalX = forwardVector.X;
                elementTransformation.NormalY = forwardVector.Y;
                elementTransformation.NormalZ = forwardVector.Z;
            }
        }

        private static void SetSection(SectionGeometry section, IContour outerGeometry, Point2D maxSize)
        {
            if (outerGeometry.IsCircle())
            {
                // A circle is described by its diameter alone, taken from the first edge's radius,
                // so a radius of 0.15 gives H = 300; other shapes keep H as the scaled Y extent
                // and carry their outline as points.
                var edge = outerGeometry.Edges.First();
                section.ModelSectionType = ModelSectionType.Circular;
                section.Parameters = new Dictionary<SectionStyleParameterType, double> { { SectionStyleParameterType.H, edge.Radius * 2 * 1000 } };
            }
            else
            {
                section.ModelSectionType = ModelSectionType.UserDefined;
                section.Parameters = new Dictionary<SectionStyleParameterType, double> { { SectionStyleParameterType.H, maxSize.Y } };
                section.SectionPoints.AddRange(ConvertContourToEyeshotContour(outerGeometry.Edges));
            }
        }

        /// <summary>
        /// Emits one point per edge at that edge's start, scaled by 1000 but not rounded, with no
        /// closing point. An arc's point carries the bulge tan(sweep/4) for the arc that follows
        /// it: a half circle from 0 to π gives 1, a quarter circle about 0.414, and a negative
        /// sweep gives a negative bulge. Line points have bulge 0.
        /// </summary>
        private static IEnumerable<GeometryPoint> ConvertContourToEyeshotContour(IEnumerable<IEdge> edges)
        {
            var points = new List<GeometryPoint>();

            foreach (var edge in edges)
            {
                var point = edge.GetStartPoint2D().Scale(1000);

                points.Add(
                           edge.EdgeType == EdgeType.Arc
                               ? new GeometryPoint
                                     {
                                         X = point.X,
                                         Y = point.Y,
                                         Bulge = Tan((edge.EndAngle - edge.StartAngle) / 4),
                                         Edge = EdgeType.Arc.ToString()
                                     }
                               : new GeometryPoint { X = point.X, Y = point.Y, Bulge = 0, Edge = EdgeType.Line.ToString() });
            }

            return points;
        }
    }
}
