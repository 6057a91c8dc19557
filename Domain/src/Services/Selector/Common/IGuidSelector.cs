/*
 * Fluent step that picks elements by Guid, one or many, and returns the next builder, which is
 * covariant.
 */
using Common.InversionOfControl.FluentAPI;
using System;
using System.Collections.Generic;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.Mark;

namespace Domain.Services.Selector.Common
{
    public interface IGuidSelector<out TBuilder> : IFluentInterface
    {
        TBuilder Single(Guid elementGuid);
        TBuilder Multiple(IEnumerable<Guid> elementGuids);
    }
}
