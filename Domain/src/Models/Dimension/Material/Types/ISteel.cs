/*
 * Steel material data, with yield and ultimate strengths held as separate Fyk and Fuk properties,
 * plus a characteristic elasticity modulus, a Poisson ratio and Alpha. Its methods reduce these
 * strengths to minimum or maximum values and compare them with another steel or with a sequence of
 * steels.
 */
using Domain.Models.Dimension.Mark.Bars;
using Domain.Services;
using System.Collections.Generic;

namespace Domain.Models.Dimension.Material.Types
{
    public interface ISteel : IMaterialType
    {
        #region Properties
        double Fyk16 { get; set; }
        double Fyk40 { get; set; }
        double Fyk63 { get; set; }
        double Fyk80 { get; set; }
        double Fyk100 { get; set; }
        double Fyk150  { get; set; } 
        double Fyk200 { get; set; }
        double Fyk250  { get; set; }
        double Fyk400  { get; set; }

        /// <summary>
        /// The Fuk properties use a different set of suffixes from the Fyk properties, so the two
        /// groups do not line up one to one.
        /// </summary>
        double Fuk3 { get; set; }
        double Fuk40 { get; set; }
        double Fuk100 { get; set; }
        double Fuk150 { get; set; }
        double Fuk250 { get; set; }
        double Fuk400  { get; set; }
        double CharacteristicElasticityModulus { get; set; }
        double PoissonRatio { get; set; }
        double Alpha { get; set; }

        #endregion

        #region Methods

        double GetMinimumYieldStrength();
        double GetMinimumUltimateStrength();
        double GetMaximumYieldStrength();
        double GetMaximumUltimateStrength();
        bool IsYieldStrengthEqual(ISteel steel);
        bool IsYieldStrengthEqual(IEnumerable<ISteel> steel);
        bool IsUltimateStrengthEqual(ISteel steel);
        bool IsUltimateStrengthEqual(IEnumerable<ISteel> steel);
        #endregion
    }
}
