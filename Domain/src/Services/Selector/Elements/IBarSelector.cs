using Common.Geometry;
using Common.InversionOfControl.FluentAPI;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Element;
using System.Collections.Generic;

namespace Domain.Services.Selector.Elements
{
    /// <summary>
    /// Selector for bar elements.
    /// </summary>
    public interface IBarSelector : ISelectAll<IEnumerable<IElementDefinition<IBarLocationMark>>>
    {
        /// <summary>
        /// Selector of beams.
        /// </summary>
        IEnumerable<IElementDefinition<IBarMark>> GetBeams();
        /// <summary>
        /// Selector of columns.
        /// </summary>
        IEnumerable<IElementDefinition<IBarMark>> GetColumns();
        /// <summary>
        /// Selector of fictitious bar elements.
        /// </summary>
        IEnumerable<IElementDefinition<IFictitiousBarMark>> GetAllFictitiousBars();
        /// <summary>
        /// Selector of all trusses.
        /// </summary>
        IEnumerable<IElementDefinition<IBarMark>> GetAllTrusses();
        /// <summary>
        /// Selector of all not Anchorage trusses.
        /// </summary>
        IEnumerable<IElementDefinition<IBarMark>> GetNotAnchorageTrusses();

        /// <summary>
        /// Selector of all bars on plane.
        /// </summary>
        IEnumerable<IElementDefinition<IBarMark>> GetBarsIntersectingSetPlane();
        /// <summary>
        /// Selector of fictitious bars on plane.
        /// </summary>
        IEnumerable<IElementDefinition<IFictitiousBarMark>> GetFictitiousBarsIntersectingSetPlane();
        /// <summary>
        /// Selector of bars and fictitious bars on plane.
        /// </summary>
        IEnumerable<IElementDefinition<IBarLocationMark>> GetAllBarsIntersectingSetPlane();

        /// <summary>
        /// Selector all rebar with closed anchorage
        /// </summary>
        IEnumerable<IAnchorage> GetRebarAnchorage();

        /// <summary>
        /// Text reference for a rebar anchorage.
        /// </summary>
        string GetRebarAnchorageReference(IAnchorage anchorage);

        /// <summary>
        /// Load reference for a bar at a placement along it.
        /// </summary>
        string GetBarLoadReference(System.Guid barElementGuid, double placement);

        /// <summary>
        /// Bars on the set plane, as opposed to bars intersecting it.
        /// </summary>
        IEnumerable<IElementDefinition<IBarMark>> GetBarsOnPlane();
        IEnumerable<IElementDefinition<IBarLocationMark>> GetAllBarsOnPlane();

        /// <summary>
        /// Bars on the set plane, leaving out anchorages.
        /// </summary>
        IEnumerable<IElementDefinition<IBarMark>> GetBarsOnPlaneExcludingAnchorages();
        IEnumerable<IElementDefinition<IBarLocationMark>> GetAllBarsOnPlaneExcludingAnchorages();

        /// <summary>
        /// Point where the bar meets the set plane, given in the 2D coordinates of that plane.
        /// </summary>
        Point2D GetBar2DIntersectingPointOnPlane(IElementDefinition<IBarLocationMark> bar);
    }
}
