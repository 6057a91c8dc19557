/*
 * Bar services that work from a bar mark or its element definition. They give materials, start and
 * end sections, dead loads as 3D line loads, and data for drawing on a plane. The bounding box and
 * the visible contours are taken relative to a plane given by a quaternion, and so is the contour
 * of a fictitious bar.
 */
using Common.Geometry;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Section;
using Domain.Services.Element;
using System.Collections.Generic;

namespace Domain.Services.Bar
{
    public interface IBarService
    {
        IEnumerable<IMaterial> GetMaterials(IBarMark bar);

        IEnumerable<ISection> GetStartSections(IBarMark bar);

        IEnumerable<ISection> GetEndSections(IBarMark bar);

        IEnumerable<ILineLoad3D> GetDeadLoads(IElementDefinition<IBarMark> bar);

        BoundingBox2D GetBarBoundingBox(IElementDefinition<IBarMark> bar, Quaternion planeQuaternion);

        IEnumerable<ContourWithMaterial> GetVisibleBarContours(IElementDefinition<IBarMark> bar, Quaternion planeQuaternion);

        IContour GetFictitiousBarContour(IElementDefinition<IFictitiousBarMark> fictitiousBar, Quaternion planeQuaternion);

        ISection GetRotatedBarIntersectingPlaneSection(System.Guid sectionGuid, Point2D originalPoint, Quaternion quaternion, Quaternion planeQuaternion);
    }
}
