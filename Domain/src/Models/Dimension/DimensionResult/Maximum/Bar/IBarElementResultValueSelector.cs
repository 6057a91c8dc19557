/*
 * A fluent builder that takes IFEMResult items through IAddBuilder for one element, identified by
 * GetElementGuid, and returns a bar value selector for each force type.
 */
using Common.Builders.Common;
using Common.InversionOfControl.FluentAPI;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.FEMResult;
using System;

namespace Domain.Models.Dimension.DimensionResult.Maximum.Bar;

public interface IBarElementResultValueSelector : IAddBuilder<IBarElementResultValueSelector, IFEMResult>, IFluentInterface
{
    IBarResultValueSelector GetResult(ForceType forceType);
    Guid GetElementGuid();
}
