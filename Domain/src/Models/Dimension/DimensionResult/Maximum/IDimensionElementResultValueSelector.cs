/*
 * The element-level builder for IDimensionResult items. For each ForceType it returns a list of
 * line-level selectors, each reporting its own line index, where the bar version returns a single
 * selector.
 */
using Common.Builders.Common;
using Common.InversionOfControl.FluentAPI;
using Domain.DataTransferObject.Enums;
using System;
using System.Collections.Generic;

namespace Domain.Models.Dimension.DimensionResult.Maximum;

public interface IDimensionElementResultValueSelector : IAddBuilder<IDimensionElementResultValueSelector, IDimensionResult>, IFluentInterface
{
    IList<IDimensionLineResultValueSelector> GetResults(ForceType forceType);
    Guid GetElementGuid();
}
