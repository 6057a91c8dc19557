/*
 * Defines bar-result equality as matching Placement and Value, for collections or queries that
 * take an equality comparer.
 */
using Domain.Models.Dimension.BarResult;

using System.Collections.Generic;

namespace PrefabPrint.Services.Bars
{
    public class BarResultComparer : EqualityComparer<BarResult>
    {
        public override bool Equals(BarResult x, BarResult y)
        {
            if (x.Placement != y.Placement)
            {
                return false;
            }
            if (x.Value != y.Value)
            {
                return false;
            }
            return true;
        }

        public override int GetHashCode(BarResult obj)
        {
            // Every result hashes to 0, so hashed lookups always fall through to Equals.
            return 0;
        }
    }
}
