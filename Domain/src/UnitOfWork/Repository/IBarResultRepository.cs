using Common.Geometry;
using Domain.Models.Dimension.DimensionResult.Maximum;
using Domain.Models.Dimension.DimensionResult.Maximum.Bar;
using Domain.Models.Dimension.FEMResult;
using Domain.Services.Element;
using Domain.Models.Dimension.Mark.Bars;
using System;
using System.Collections.Generic;
namespace Domain.UnitOfWork.Repository {
    /// <summary>
    /// Stores FEM results for bar elements only, keyed like other repositories by Guid.
    /// </summary>
    public interface IBarResultRepository : IRepository<IFEMResult> {
        /// <summary>
        /// Gives the number of result nodes along one bar; GetNodePlacements gives where they lie.
        /// </summary>
        int GetNodeCount(Guid elementGuid);
        IEnumerable<double> GetNodePlacements(Guid elementGuid);
        /// <summary>
        /// Returns every result on one bar across all load combinations.
        /// </summary>
        IEnumerable<IFEMResult> GetAllResultOnElement(Guid elementGuid);
        /// <summary>
        /// Get all FEM results for bar elements
        /// </summary>
        /// <param name="elementsGuid">The wanted elements</param>
        /// <returns></returns>
        IEnumerable<IFEMResult> GetAllResultOnElements(IEnumerable<Guid> elementsGuid);
        /// <summary>
        /// Get a list of <see cref="IFEMResult"/> for bar elements from load combination and several bar elements
        /// </summary>
        /// <param name="elementsGuid">A list of bar guids</param>
        /// <param name="loadCombinationGuids">A list of load combination guids</param>
        /// <returns>a list of <see cref="IFEMResult"/></returns>
        IEnumerable<IFEMResult> GetAllResultOnElements(IEnumerable<Guid> elementsGuid, IEnumerable<Guid> loadCombinationGuids);
        /// <summary>
        /// Get a list of <see cref="IFEMResult"/> for bar elements from a load combination and bar element
        /// </summary>
        /// <param name="loadCombinationGuid">The load combination within which there are results</param>
        /// <param name="elementGuid">The element guid for which there are results</param>
        /// <returns>A list of <see cref="IFEMResult"/></returns>

        IEnumerable<IFEMResult> GetAllResultWithinLoadCombinationElement(Guid loadCombinationGuid, Guid elementGuid);

        /// <summary>
        /// Get a list of <see cref="IFEMResult"/> for bar elements that are parallel to the axis 
        /// </summary>
        /// <param name="elementsGuid">a list of bars</param>
        /// <returns></returns>
        IEnumerable<IFEMResult> GetBarReactionsAlongAxis(IEnumerable<Guid> elementsGuid);

        /// <summary>
        /// Get a list of <see cref="IFEMResult"/> for bar elements that are parallel to the axis 
        /// </summary>
        /// <param name="elementGuid">a bar guid</param>
        /// <returns></returns>
        IEnumerable<IFEMResult> GetBarReactionsAlongAxis(Guid elementGuid);
        /// <summary>
        /// Get a list of <see cref="ILineResult"/> for bar elements that are parallel to the axis within a load combination
        /// </summary>
        /// <param name="loadCombinationGuid">a load combination guid</param>
        /// <param name="elementGuid">a bar guid</param>
        /// <returns></returns>
        IEnumerable<ILineResult> GetBarReactionsAlongAxis(Guid loadCombinationGuid, Guid elementGuid);
        /// <summary>
        /// Get a line result at a plane intersection
        /// </summary>
        /// <param name="loadCombinationGuid">The load combination guid</param>
        /// <param name="bar">The bar</param>
        /// <param name="plane">The plane which is intersecting the bar</param>
        /// <returns>A line result</returns>
        ILineResult GetBarReactionAtPlaneIntersection(Guid loadCombinationGuid, IElementDefinition<IBarLocationMark> bar, Plane plane);

        /// <summary>
        /// Get the <see cref="IFEMResult"/> for a bar element within a load combination at a line index
        /// </summary>
        /// <param name="loadCombinationGuid">a load combination guid</param>
        /// <param name="elementGuid">a bar element</param>
        /// <param name="lineIndex">index of line figure</param>
        /// <returns></returns>
        IFEMResult GetAllResultWithinLoadCombinationElementAndLineIndex(Guid loadCombinationGuid, Guid elementGuid, int lineIndex = 0);


        /// <summary>
        /// Gets the maximum bar results for the elements
        /// </summary>
        /// <param name="elementGuids"></param>
        /// <returns></returns>
        IElementsResultValueSelector<IBarElementResultValueSelector, IFEMResult> GetMaximumResult(IEnumerable<Guid> elementGuids);

        /// <summary>
        /// Gets the maximum bar results for the elements
        /// </summary>
        /// <param name="elementGuids"></param>
        /// <param name="loadCombinationGuids">the load combinations to use</param>
        /// <returns></returns>
        IElementsResultValueSelector<IBarElementResultValueSelector, IFEMResult> GetMaximumResult(IEnumerable<Guid> elementGuids, IEnumerable<Guid> loadCombinationGuids);
    }
}
