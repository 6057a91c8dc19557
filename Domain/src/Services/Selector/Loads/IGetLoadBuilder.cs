/*
 * Read side of the load selector: the current load combination, its load cases, point and line
 * loads, 2D forms of line loads, and the self-weight coefficient.
 */
using Common.InversionOfControl.FluentAPI;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.LoadCombination.LoadCase;
using System;
using System.Collections.Generic;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.LoadCase;
using Domain.Rotation2D.Loads.Line;
using Domain.Models.Dimension.Loads;

namespace Domain.Services.Selector.Loads
{
    /// <summary>
    /// Builder to get elements information.
    /// </summary>
    public interface IGetLoadBuilder : IFluentInterface
    {
        /// <summary>
        /// Methods take no load combination argument, so they read whatever combination the builder
        /// already holds.
        /// </summary>
        ILoadCombination LoadCombination();

        IEnumerable<ILoadCombinationLoadCase> LoadCasesInLoadCombination();

        IEnumerable<IPointLoad> PointLoads();

        string GetPointLoadReference(IPointLoad pointLoad);

        /// <summary>
        /// Overload limits point loads to those on one element.
        /// </summary>
        IEnumerable<IPointLoad> PointLoads(Guid elementGuid);

        IEnumerable<ILineLoad3D> LineLoads();

        IEnumerable<ILineLoad3D> LineLoads(Guid elementGuid);

        /// <summary>
        /// Line loads in 2D: forces normal to an axis, then forces and moments parallel to it.
        /// </summary>
        IEnumerable<NormalLineLoad2D> LineLoadsNormalToAxis();

        IEnumerable<LoadParallelToLine2D> LineLoads2DParallelToAxis();

        IEnumerable<LoadParallelToLine2D> LineMoments2DParallelToAxis();

        double GetSelfWeightPartialCoefficient();

        /// <summary>
        /// Reports whether the current selection has any loads at all.
        /// </summary>
        bool AnyLoads();
    }
}
