/*
 * Describes the anchorage of a truss bar, with the Guids of the elements connected at its start
 * and at its end. It gives the bar's 3D segment and its direction at either end. It checks
 * connections against a shell, a point or a set of elements, and finds the intersection point with
 * a shell in that shell's local 2D system. Per load combination it gives design forces, the
 * partial coefficient and the yield strength.
 */
using Common.Geometry;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using DataStructureDimension.Enums;
using System;

namespace Domain.Services.Bar.Anchorage
{
    public interface IAnchorage : Common.FileManagement.ICloneable<IAnchorage>
    {
        IElementDefinition<IBarMark> Truss { get; set; }
        Guid StartConnectedElementGuid { get; set; }
        Guid EndConnectedElementGuid { get; set; }
        Point2D FindRebarAnchorageIntersectionPointBetweenShellOnShellsLocalCoordinateSystem(IElementDefinition<ICoverMark> shell);
        Point3D Direction(bool startPoint);
        LineSegment3D GetLineSegment3D();
        bool IsConnectedToShell(Guid elementGuid);
        bool IsConnectedToPoint(Point3D point);
        bool IsConnectedInBothEnds(System.Collections.Generic.IEnumerable<Guid> elementGuid);
        double GetDesignCompressionForce(Guid loadCombinationGuid);
        double GetDesignTensionForce(Guid loadCombinationGuid);
        double GetPartialCoefficient(Guid loadCombinationGuid);
        double GetCharacteristicYieldStrength();
        double GetYieldStrength(Guid loadCombinationGuid);
        bool IsTwoWay();
    }
}
