/*
 * A stiffness with separate positive and negative values, with free, maximum and minimum queries
 * and a way to combine it with another stiffness into a minimum.
 */
using System;
using Common;
using Common.FileManagement;

namespace Domain.Models.Dimension.Stiffness
{
    public interface IStiffness : ICloneable<IStiffness>, IEquatable<IStiffness>
    {
        #region Properties

        double Positive { get; set; }
        double Negative { get; set; }

        #endregion
        #region Methods
        bool IsFree();
        double Maximum();
        double Minimum();
        IStiffness GetMinimumStiffness(IStiffness other);
        #endregion
    }
}
