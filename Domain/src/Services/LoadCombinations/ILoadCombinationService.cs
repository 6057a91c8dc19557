using System;
using System.Collections.Generic;
using DataStructureDimension.Enums;
using Domain.Models.Dimension.LoadCombination;

namespace Domain.Services.LoadCombinations
{
    /// <summary>
    /// Load combination queries, split by print need and by combination type.
    /// </summary>
    public interface ILoadCombinationService
    {
        #region By Print

        /// <summary>
        /// For 1 design and verify: Double math
        /// </summary>
        IEnumerable<ILoadCombination> GetAllToPrint();

        /// <summary>
        /// All the results configuration before and in computation (Not to print, use 'GetAllCalculated'
        /// </summary>
        IEnumerable<ILoadCombination> GetAllCalculated();

        /// <summary>
        /// All the results on the current computation to print.
        /// </summary>
        IEnumerable<ILoadCombination> GetAllCalculatedToPrint();

        #endregion

        #region By types

        /// <summary>
        /// Combination types present among the calculated combinations.
        /// </summary>
        IEnumerable<LoadCombinationType> GetAllLoadCombinationTypesCalculated();

        /// <summary>
        /// All the results on the computation, which type is selected at design method for 2 or 3 runs.
        /// </summary>
        IEnumerable<ILoadCombination> GetAllLoadCombinationsToPrintByType(
            LoadCombinationType loadCombinationType);

        /// <summary>
        /// All the results configuration before and in computation (Not to print, use 'GetAllCalculated'
        /// </summary>
        IEnumerable<ILoadCombination> GetAllLoadCombinationsCalculatedByType(
            LoadCombinationType loadCombinationType);

        /// <summary>
        /// Combination types among the combinations to print; pairs with
        /// GetAllLoadCombinationsToPrintByType.
        /// </summary>
        IEnumerable<LoadCombinationType> GetAllLoadCombinationTypesToPrint();

        #endregion

        /// <summary>
        /// Tells whether any calculated combination is meant for printing, without listing them.
        /// </summary>
        bool AnyCalculatedToPrint();
    }
}
