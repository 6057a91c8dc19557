/*
 * Steel properties: yield strengths Fyk and ultimate strengths Fuk, each keyed by a number in the
 * property name, plus an elasticity modulus, Poisson ratio, alpha and density.
 */
using System;

namespace Domain.DataTransferObject.Material.Types
{
    public class SteelDto
    {
        public Guid Guid { get; set; }
        public double Fyk16 { get; set; }
        public double Fyk40 { get; set; }
        public double Fyk63 { get; set; }
        public double Fyk80 { get; set; }
        public double Fyk100 { get; set; }
        public double Fyk150 { get; set; }
        public double Fyk200 { get; set; }
        public double Fyk250 { get; set; }
        public double Fyk400 { get; set; }
        /// <summary>
        /// The Fuk properties use a different set of numeric suffixes from the Fyk properties, so
        /// the two sets cannot be matched one to one.
        /// </summary>
        public double Fuk3 { get; set; }
        public double Fuk40 { get; set; }
        public double Fuk100 { get; set; }
        public double Fuk150 { get; set; }
        public double Fuk250 { get; set; }
        public double Fuk400 { get; set; }
        public double CharacteristicElasticityModulus { get; set; }
        public double PoissonRatio { get; set; }
        public double Alpha { get; set; }
        public double Density { get; set; }
    }
}
