/*
 * Turns a StruXML panel into a profiled-plate panel mark. Convert creates the mark through the
 * base class's NewMark and sets its span direction in the element's local frame. It then turns
 * each internal panel's region into a geometry and applies the supplied geometry, thickness,
 * alignment and material. GetGeometry supplies the contour of the panel's base shape.
 * ConvertGeometry subtracts that shape's minimum XY sizes from each internal panel's geometry,
 * both rotated by the inverse of the element's quaternion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.Math;
using Domain.Converter.StruXML;
using Domain.Converter.StruXML.Elements.MarkTypes;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Panels;
using PribeDex.Interop.StruXml.Data;

namespace PrefabPrint.Implementations.Converter.StruXML.Elements.MarkTypes
{
    public class PanelTypeConverterService : MarkConverterService<IPanelMark>, IPanelTypeConverterService
    {
        private readonly IEdgeTypeConverter edgeTypeConverter;

        /// <summary>
        /// The edge converter is used only by ConvertGeometry to build rotated edge lists and
        /// contours.
        /// </summary>
        public PanelTypeConverterService(IEdgeTypeConverter edgeTypeConverter)
        {
            this.edgeTypeConverter = edgeTypeConverter;
        }

        public IPanelMark Convert(Panel_type panel, IElement element, IGeometry geometry, bool alignmentSwitched)
        {
            return AddPanelMark(element, panel, geometry, alignmentSwitched);
        }

        public List<Contour_type> GetGeometry(Panel_type panel)
        {
            // When the panel's own region has no contour, the first internal panel's contour is
            // used as the base shape instead.
            return panel.Region.Contour != null ? panel.Region.Contour : panel.Internal_panels.Item[0].Region.Contour;
        }

        private IPanelMark AddPanelMark(IElement element, Panel_type panel, IGeometry geometry, bool alignmentSwitched)
        {
            var mark = NewMark<PanelMark>(ElementType.ProfiledPlate, element.MarkGuid, element.Name);
            // ConvertDirection turns the rotation matrix back into a quaternion, so the global
            // direction vector is expressed in the element's local axes and returned as a unit
            // vector.
            mark.SpanDirection = ConvertDirection(panel.Direction, element.Quaternion.GetRotationMatrix());

            if (panel.Internal_panels != null)
            {
                // Select is lazy, so each internal panel is converted whenever InternalPanels is
                // enumerated, not at this point.
                mark.InternalPanels = panel.Internal_panels.Item.Select(x => ConvertGeometry(x.Region.Contour, element, panel));
            }

            mark.Geometry = geometry;
            SetPhysicalAlignmentAndThickness(ref mark, panel.Thickness, panel.Alignment, alignmentSwitched);
            SetMaterial(mark, panel.Complex_material);
            return mark;
        }

        private static Point2D ConvertDirection(Point_type_3d direction, Matrix3X3 transformationMatrix)
        {
            return new Point3D(direction.X, direction.Y, direction.Z)
                   .TransformGlobalToLocal(transformationMatrix.ConvertTransformationMatrixToQuaternion(), new Point3D())
                   .ConvertToUnitVector();
        }

        public IGeometry ConvertGeometry(IReadOnlyList<Contour_type> contour, IElement element, Panel_type panel)
        {
            // Inverse is taken on a deep copy, leaving the element's own quaternion as it is.
            var quaternion = element.Quaternion.DeepCopy().Inverse();
            var orgGeometry = new Geometry()
            {
                OuterGeometry = new Contour() { Edges = edgeTypeConverter.CreateListOfEdges(contour[0].Edge, quaternion) },
                Holes = edgeTypeConverter.CreateListOfContours(contour, quaternion)
            };

            // Minimum XY sizes come only from the outer contour of the base shape, so the same
            // values are subtracted from every internal panel.
            var minimumSize = new Geometry()
            {
                OuterGeometry = new Contour() { Edges = edgeTypeConverter.CreateListOfEdges(GetGeometry(panel)[0].Edge, quaternion) },
                Holes = edgeTypeConverter.CreateListOfContours(GetGeometry(panel), quaternion)
            }.OuterGeometry.GetMinimumSizesXY();

            return orgGeometry.Subtract(minimumSize);
        }

        public void SetMaterial(PanelMark mark, string materialGuid)
        {
            // A null material gives this fixed default Guid; any other string is parsed by the
            // Guid constructor, which throws on a malformed value.
            mark.Material = materialGuid == null ? new Guid("35500000-0000-0000-0000-000000000000") : new Guid(materialGuid);
        }
    }
}
