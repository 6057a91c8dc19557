using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Material;
using System;
using System.Collections.Generic;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Covers;
using Domain.DataTransferObject.Enums;

namespace Domain.Services.Element
{
    /// <summary>
    /// Service for element with all available elements.
    /// </summary>
    public interface IElementService
    {
        /// <summary>
        /// Tells by guid whether the element is planar, which decides whether the plane queries
        /// below apply to it.
        /// </summary>
        bool IsPlane(Guid elementGuid);

        /// <summary>
        /// Takes the element itself, where the other members take a guid.
        /// </summary>
        IGeometry GetGeometry(IElement element);

        IMaterial GetMaterial(Guid elementGuid);

        /// <summary>
        /// Thickness of a shell element looked up by guid.
        /// </summary>
        double GetShellThickness(Guid elementGuid);

        /// <summary>
        /// Gives a storey to every element that has none, so storey filters do not drop them.
        /// </summary>
        void SetStoreyForElementsWithNone();

        /// <summary>
        /// Takes a mark guid, not an element guid.
        /// </summary>
        ICoverMark GetCoverMarkFromMark(Guid markGuid);

        IElementMark GetElementMark(Guid elementGuid);
        IEnumerable<IElementMark> GetElementMarks(IEnumerable<Guid> elementGuids);

        /// <summary>
        /// Yes or no form of the plane query below.
        /// </summary>
        bool AnyElementsOnPlane(Common.Geometry.Plane plane);
        ElementType GetElementType(Guid elementGuid);
        IEnumerable<IElement> GetElementsOnPlane(Common.Geometry.Plane plane);
        /// <summary>
        /// Distinct planes, so each plane is listed once even when many elements lie on it.
        /// </summary>
        IEnumerable<Common.Geometry.Plane> GetUniquePlanes();

        /// <summary>
        /// Distinct planes that hold at least one physical element.
        /// </summary>
        IEnumerable<Common.Geometry.Plane> GetUniquePlanesWithPhysicalElements();

        /// <summary>
        /// Distinct planes with physical elements, narrowed to those meant for printing.
        /// </summary>
        IEnumerable<Common.Geometry.Plane> GetUniquePlanesToPrintWithPhysicalElements();

        /// <summary>
        /// Horizontal planes exclude Z vectors in X and Y (i.e DirectionZ(0,0,*))
        /// </summary>
        IEnumerable<Common.Geometry.Plane> GetUniqueHorizontalPlanes();

        /// <summary>
        /// Vertical planes at all, not horizontal at all
        /// </summary>
        IEnumerable<Common.Geometry.Plane> GetUniqueVerticalPlanes();
    }
}
