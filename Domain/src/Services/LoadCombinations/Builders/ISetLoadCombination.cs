/*
 * Fluent step choosing a load combination by Guid or by instance; both overloads return the
 * builder for chaining.
 */
using System;
using Domain.Models.Dimension.LoadCombination;

namespace Domain.Services.LoadCombinations.Builders
{
    public interface ISetLoadCombination<out TBuilder>
    {
        TBuilder SetLoadCombination(Guid loadCombinationGuid);
        TBuilder SetLoadCombination(ILoadCombination loadCombination);
    }
}
