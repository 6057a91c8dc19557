/*
 * Pairs a load combination type with a plastic limit value; IBarMark holds collections of these
 * for tension and compression.
 */
using Common.FileManagement;
using DataStructureDimension.Enums;

namespace Domain.Models.Dimension.Mark.Bars.Truss
{
    public interface ITrussPlasticLimit : ICloneable<ITrussPlasticLimit>
    {
        #region Properties
        LoadCombinationType LoadCombinationType { get; set; }
        double PlasticLimit { get; set; }
        #endregion
    }
}
