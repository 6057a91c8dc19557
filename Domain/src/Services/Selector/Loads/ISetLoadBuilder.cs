using Common.InversionOfControl.FluentAPI;
using Domain.Models.Dimension.LoadCombination;
using System;

namespace Domain.Services.Selector.Loads
{
    /// <summary>
    /// Load builder to select loads.
    /// </summary>
    public interface ISetLoadBuilder : IFluentInterface
    {
        /// <summary>
        /// Sets the load combination by guid and returns to the building selector.
        /// </summary>
        IBuildingSelector LoadCombination(Guid loadCombinationGuid);
    }
}
