/*
 * Describes a load combination: its name and type, flags for active, print, plastic solution
 * found, uplift, plastic, crack, second order and nonlinear soil, and integer settings for
 * imperfection shape, construction stage and ground water.
 */
using DataStructureDimension.Enums;
using System;

namespace Domain.DataTransferObject.LoadCombination
{
    public class LoadCombinationDto
    {
        public Guid Guid { get; set; }
        public string Name { get; set; }
        public bool Active { get; set; }
        /// <summary>
        /// Defaults to Ultimate rather than the enum's first member, Unknown, which a plain default
        /// value would give.
        /// </summary>
        public LoadCombinationType LoadCombinationType { get; set; } = LoadCombinationType.Ultimate;
        public bool Print { get; set; }
        public bool IsPlasticSolutionFound { get; set; }
        public bool Uplift { get; set; }
        public bool Plastic { get; set; }
        public bool Crack { get; set; }
        public bool SecondOrder { get; set; }
        public int ImpShape { get; set; }
        public int ConstructionStage { get; set; }
        public bool NonLinearSoil { get; set; }
        public int GroundWater { get; set; }
    }
}
