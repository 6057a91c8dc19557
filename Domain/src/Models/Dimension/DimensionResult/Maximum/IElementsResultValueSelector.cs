/*
 * Top-level builder: it collects items of TResultType and returns the per-element selector for a
 * given Guid; TValueSelector is covariant.
 */
using Common.Builders.Common;
using Common.InversionOfControl.FluentAPI;
using System;

namespace Domain.Models.Dimension.DimensionResult.Maximum;

public interface IElementsResultValueSelector<out TValueSelector, TResultType> : IAddBuilder<IElementsResultValueSelector<TValueSelector, TResultType>, TResultType>, IFluentInterface
{
    TValueSelector GetElement(Guid elementGuid);
}
