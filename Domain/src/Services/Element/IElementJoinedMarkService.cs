using System.Collections.Generic;
using Common.Geometry;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Slabs;
using System;
using Domain.Services.Bar.Anchorage;
using Domain.DataTransferObject.Enums;

namespace Domain.Services.Element
{
    /// <summary>
    /// Service to get elements joined.
    /// </summary>
    public interface IElementJoinedMarkService
    {
        /// <summary>
        /// Get all element types in project
        /// </summary>
        /// <returns></returns>
        IEnumerable<ElementType> GetElementTypesInProject();
        /// <summary>
        /// Get all elements.
        /// </summary>
        IEnumerable<IElementDefinition<IElementMark>> GetAllElements();
        /// <summary>
        /// Get only slab elements.
        /// </summary>
        IEnumerable<IElementDefinition<ISlabMark>> GetSlabElements();
        /// <summary>
        /// Get only slab elements.
        /// </summary>
        IEnumerable<IElementDefinition<ISlabMark>> GetSlabElements(IEnumerable<Guid> elementGuids);
        /// <summary>
        /// Get only walls elements.
        /// </summary>
        IEnumerable<IElementDefinition<ISlabMark>> GetWallElements();

        /// <summary>
        /// Get only shell plate elements.
        /// </summary>
        IEnumerable<IElementDefinition<ISlabMark>> GetPlateElements();

        /// <summary>
        /// Get only panels of type coverM.
        /// </summary>
        IEnumerable<IElementDefinition<IPanelMark>> GetPanelElements();

        /// <summary>
        /// Get all physical shell elements (Slabs, Plates and Walls).
        /// </summary>
        IEnumerable<IElementDefinition<ISlabMark>> GetPhysicalShellMarks();

        /// <summary>
        /// Get physical shell element
        /// </summary>
        IElementDefinition<ISlabMark> GetPhysicalShellMarks(Guid elementGuid);

        /// <summary>
        /// Get all fictitious and panel shell elements (FictitiousShell and Panel).
        /// </summary>
        IEnumerable<IElementDefinition<ICoverMark>> GetFictitiousAndPanelShellElements();

        /// <summary>
        /// Get slab element as ICover mark.
        /// </summary>
        IEnumerable<IElementDefinition<ICoverMark>> GetSlabElementsAsCoverMarks();

        /// <summary>
        /// Get cover elements.
        /// </summary>
        IEnumerable<IElementDefinition<ICoverMark>> GetCoverElements();

        /// <summary>
        /// Fictitious shells as their own mark type, apart from the physical shells and the cover
        /// view.
        /// </summary>
        IEnumerable<IElementDefinition<IFictitiousShellMark>> GetFictitiousShellElements();

        /// <summary>
        /// Same as the parameterless overload, narrowed to the given element guids.
        /// </summary>
        IEnumerable<IElementDefinition<IFictitiousShellMark>> GetFictitiousShellElements(IEnumerable<Guid> elementGuids);

        /// <summary>
        /// Get all physical bar elements (Bars and Part of Rebar).
        /// </summary>
        IEnumerable<IElementDefinition<IBarMark>> GetPhysicalBarElements();

        /// <summary>
        /// Get only truss elements.
        /// </summary>
        IEnumerable<IElementDefinition<IBarMark>> GetTrussElements();
        /// <summary>
        /// Get only rebar truss elements (Completed).
        /// </summary>
        IEnumerable<IAnchorage> GetRebarTrussElements();

        /// <summary>
        /// Get only beam and columns elements.
        /// </summary>
        IEnumerable<IElementDefinition<IBarMark>> GetBeamColumnElements();

        /// <summary>
        /// Get only fictitious bar elements.
        /// </summary>
        IEnumerable<IElementDefinition<IFictitiousBarMark>> GetFictitiousBarElements();

        /// <summary>
        /// Get all bars elements (Physical and Fictitious bars, rebar, trusses).
        /// </summary>
        IEnumerable<IElementDefinition<IBarLocationMark>> GetAllBarElements();

        /// <summary>
        /// Get all bars elements (Physical and Fictitious bars).
        /// </summary>
        IEnumerable<IElementDefinition<IBarLocationMark>> GetAllBarElementsExceptRebars();

        /// <summary>
        /// Picks bar elements by guid, typed as bar location marks so physical and fictitious bars
        /// can come back together.
        /// </summary>
        IEnumerable<IElementDefinition<IBarLocationMark>> SelectBarElements(IEnumerable<Guid> barGuids);

        /// <summary>
        /// Shells typed as cover marks, so physical, fictitious and panel shells share one result
        /// type.
        /// </summary>
        IEnumerable<IElementDefinition<ICoverMark>> GetShellElements();

        /// <summary>
        /// FEM shells, typed as cover marks so one list holds every shell kind sent to analysis.
        /// </summary>
        IEnumerable<IElementDefinition<ICoverMark>> GetFEMShellElements();

        /// <summary>
        /// Single-element form of the FEM shell query, looked up by guid.
        /// </summary>
        IElementDefinition<ICoverMark> GetFEMShellElement(Guid elementGuid);

        /// <summary>
        /// FEM element by guid, typed as the general element mark so bars and shells both fit.
        /// </summary>
        IElementDefinition<IElementMark> GetFEMElement(Guid elementGuid);

        /// <summary>
        /// FEM shells narrowed to the given guids.
        /// </summary>
        IEnumerable<IElementDefinition<ICoverMark>> GetFEMShellElements(IEnumerable<Guid> elementGuids);

        /// <summary>
        /// Shells without the cover elements, still typed as cover marks.
        /// </summary>
        IEnumerable<IElementDefinition<ICoverMark>> GetShellNoCoverElements();

        /// <summary>
        /// Shells narrowed to the given plane.
        /// </summary>
        IEnumerable<IElementDefinition<ICoverMark>> GetShellElements(Common.Geometry.Plane plane);

        /// <summary>
        /// Shells without covers, narrowed to the given plane.
        /// </summary>
        IEnumerable<IElementDefinition<ICoverMark>> GetShellNoCoverElements(Common.Geometry.Plane plane);

        /// <summary>
        /// Shells narrowed to the storey with the given guid.
        /// </summary>
        IEnumerable<IElementDefinition<ICoverMark>> GetShellElements(Guid storeyGuid);

        /// <summary>
        /// Shells that meet both filters, the plane and the storey.
        /// </summary>
        IEnumerable<IElementDefinition<ICoverMark>> GetShellElements(Common.Geometry.Plane plane, Guid storeyGuid);

        /// <summary>
        /// Element on plane.
        /// </summary>
        IEnumerable<IElementDefinition<T>> GetElementsOnPlane<T>(Common.Geometry.Plane plane, IEnumerable<IElementDefinition<T>> elements) where T : IElementMark;

        /// <summary>
        /// Shells (exclude cover) not on plane.
        /// </summary>
        IEnumerable<IElementDefinition<ICoverMark>> GetShellsNotCoverNotOnSelectedPlane(Common.Geometry.Plane plane);

        /// <summary>
        /// Bars intersecting plane.
        /// </summary>
        IEnumerable<IElementDefinition<IBarMark>> GetBarsIntersectingPlane(Common.Geometry.Plane plane);

        /// <summary>
        /// Fictitious bars intersecting plane.
        /// </summary>
        IEnumerable<IElementDefinition<IFictitiousBarMark>> GetFictitiousBarsIntersectingPlane(Common.Geometry.Plane plane);

        /// <summary>
        /// Bars intersecting plane bounding box.
        /// </summary>
        IEnumerable<IElementDefinition<IBarMark>> GetBarsIntersectingPlaneBoundingBox(Common.Geometry.Plane plane, Quaternion quaternionPlane, BoundingBox2D boundingBox2D);

        /// <summary>
        /// Fictitious bars intersecting plane bounding box.
        /// </summary>
        IEnumerable<IElementDefinition<IFictitiousBarMark>> GetFictitiousBarsIntersectingPlaneBoundingBox(Common.Geometry.Plane plane, Quaternion quaternionPlane, BoundingBox2D boundingBox2D);
    }
}
