/*
 * One plastic limit with nullable positive and negative values, so either side can be absent. It
 * can be derived from an IStiffness or combined with another limit into a minimum.
 */
using System;
using Domain.DataTransferObject.Stiffness;
using Common.FileManagement;

namespace Domain.Models.Dimension.Stiffness
{
    public interface IPlasticLimit : ICloneable<IPlasticLimit>, IEquatable<IPlasticLimit>,
        IDto<PlasticLimitDto>
    {
        #region Properties
        double? Positive { get; set; }
        double? Negative { get; set; }
        #endregion
        #region Methods
        IPlasticLimit GetLimit(IStiffness stiffness);
        IPlasticLimit GetMinimumLimit(IPlasticLimit other);
        #endregion
    }
}
