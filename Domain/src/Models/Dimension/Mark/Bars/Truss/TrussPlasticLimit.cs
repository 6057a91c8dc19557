/*
 * Domain form of a truss plastic limit that keeps its load combination type and plastic limit in
 * the inherited data-transfer type and copies both values into new domain or data-transfer
 * objects.
 */
using Common.FileManagement;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.Stiffness;

namespace Domain.Models.Dimension.Mark.Bars.Truss
{
    public class TrussPlasticLimit : TrussPlasticLimitDto, ITrussPlasticLimit
    {
        public TrussPlasticLimit()
        {
        }

        public TrussPlasticLimit(TrussPlasticLimitDto dto)
        {
            LoadCombinationType = dto.LoadCombinationType;
            PlasticLimit = dto.PlasticLimit;
        }

        public ITrussPlasticLimit DeepCopy()
        {
            return new TrussPlasticLimit
            {
                LoadCombinationType = LoadCombinationType,
                PlasticLimit = PlasticLimit,
            };
        }

        public ITrussPlasticLimit ShallowCopy()
        {
            return (TrussPlasticLimit)MemberwiseClone();
        }

        /// <summary>
        /// Builds a separate base-type object instead of returning this, so callers never receive
        /// the domain subclass.
        /// </summary>
        public TrussPlasticLimitDto ConvertToDto()
        {
            return new TrussPlasticLimitDto
            {
                LoadCombinationType = LoadCombinationType,
                PlasticLimit = PlasticLimit,
            };
        }
    }
}
