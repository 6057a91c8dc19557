/*
 * Pairs a numeric value with the guid of the load combination it belongs to.
 */
using System;

namespace PrefabPrint.Implementations.Domain.Models.Dimension.DimensionResult.Maximum
{
    public class LoadCombinationValue
    {
        public Guid LoadCombinationGuid { get; set; }
        public double Value { get; set; }
    }
}
