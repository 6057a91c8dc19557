/*
 * Partial coefficients for concrete, for reinforcement and for compression.
 */
using System;
using DataStructureDimension.Enums;
using Domain.Models.Dimension.Material.Types;

namespace Domain.Services.Material.Concrete
{
    public interface IConcretePartialCoefficient
    {
        /// <summary>
        /// Reinforcement accepts the concrete as a Guid or IConcrete, and the combination as a
        /// LoadCombinationType or a load combination Guid.
        /// </summary>
        double Reinforcement(Guid concreteMaterialGuid, LoadCombinationType loadCombinationType);
        double Reinforcement(Guid concreteMaterialGuid, Guid loadCombinationGuid);
        double Reinforcement(IConcrete concrete, LoadCombinationType loadCombinationType);
        double Reinforcement(IConcrete concrete, Guid loadCombinationGuid);
        /// <summary>
        /// ConcreteCompression has no LoadCombinationType overload; it needs a specific load
        /// combination.
        /// </summary>
        double ConcreteCompression(Guid concreteMaterialGuid, Guid loadCombinationGuid);
        double ConcreteCompression(IConcrete concrete, Guid loadCombinationGuid);
    }
}
