/*
 * Collects IFEMResult items and returns extreme values as GuidValue, either as a min/max pair or
 * as one value chosen by ExtremumType; IAnyLoad adds a check for the presence of load.
 */
using Common.Builders.Common;
using Common.Interfaces.Forces;
using Common.Interfaces.Math;
using Common.InversionOfControl.FluentAPI;
using Common.Math;
using Domain.Models.Dimension.FEMResult;
using Domain.Services.Enum;

namespace Domain.Models.Dimension.DimensionResult.Maximum.Bar;

public interface IBarResultValueSelector : IAddBuilder<IBarResultValueSelector, IFEMResult>, IFluentInterface, IAnyLoad
{
    IMinMax<GuidValue> MinMaxValue();
    GuidValue Value(ExtremumType type);
}
