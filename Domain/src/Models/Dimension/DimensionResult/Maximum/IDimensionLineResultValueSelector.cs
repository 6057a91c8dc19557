/*
 * A line-level selector over IDimensionResult items that gives two kinds of extremes: of
 * resultants and of single line distribution values. Each kind is available as a min/max pair or
 * as one value picked by ExtremumType.
 */
using Common.Builders.Common;
using Common.Interfaces.Math;
using Common.InversionOfControl.FluentAPI;
using Common.Math;
using Domain.Services.Enum;

namespace Domain.Models.Dimension.DimensionResult.Maximum;

public interface IDimensionLineResultValueSelector : IAddBuilder<IDimensionLineResultValueSelector, IDimensionResult>, IFluentInterface
{
    int GetLineIndex();
    IMinMax<GuidValue> MinMaxResultant();
    GuidValue Resultant(ExtremumType type);
    IMinMax<GuidValue> MinMaxLineDistributionValue();
    GuidValue LineDistributionValue(ExtremumType type);
}
