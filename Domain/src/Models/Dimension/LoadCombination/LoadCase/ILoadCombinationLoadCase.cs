/*
 * Links one load case to one load combination through their Guids, with a double Coefficient
 * attached to that pair.
 */
using System;

namespace Domain.Models.Dimension.LoadCombination.LoadCase
{
    public interface ILoadCombinationLoadCase : IModel
    {
        #region Properties
        double Coefficient { get; set; }
        Guid LoadCase { get; set; }
        Guid LoadCombination { get; set; }
        #endregion
    }
}
