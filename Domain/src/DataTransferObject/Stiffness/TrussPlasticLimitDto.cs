/*
 * Pairs one plastic limit value with a LoadCombinationType; listing set before get has no effect.
 */
using DataStructureDimension.Enums;

namespace Domain.DataTransferObject.Stiffness
{
    public class TrussPlasticLimitDto
    {
        public LoadCombinationType LoadCombinationType
        {
            set;
            get;
        }

        public double PlasticLimit
        {
            set;
            get;
        }
    }
}
