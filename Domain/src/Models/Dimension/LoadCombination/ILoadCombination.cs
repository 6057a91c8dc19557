/*
 * A load combination as a model with a name, a LoadCombinationType, a set of analysis flags and
 * integer options, plus three yes/no classification queries.
 */
using DataStructureDimension.Enums;

namespace Domain.Models.Dimension.LoadCombination
{
    public interface ILoadCombination : IModel
    {
        #region Properties
        string Name { get; set; }
        LoadCombinationType LoadCombinationType { get; set; }
        bool Active { get; set; }
        bool Print { get; set; }
        bool IsPlasticSolutionFound { get; set; }
        bool Uplift { get; set; }
        bool Plastic { get; set; }
        bool Crack { get; set; }
        bool SecondOrder { get; set; }
        /// <summary>
        /// ImpShape, ConstructionStage and GroundWater are plain ints, and nothing here fixes their
        /// allowed ranges.
        /// </summary>
        int ImpShape { get; set; }
        int ConstructionStage { get; set; }
        bool NonLinearSoil { get; set; }
        int GroundWater { get; set; }
        #endregion
        #region LoadCombination Checks
        bool IsTypeAccident();
        bool IsUltimate();
        bool IsService();
        #endregion
    }
}
