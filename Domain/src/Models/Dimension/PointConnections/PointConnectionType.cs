/*
 * Holds one point connection type: an identity (Guid and Name), a Detach setting and two component
 * objects, the stiffnesses and the plastic limits. It converts to and from PointConnectionTypeDto.
 * Copying and comparing pass down to those two components, so their own DeepCopy and Equals decide
 * how deep a copy goes and how close two types must be to match. Matching on physical values lets
 * a caller find an existing type that behaves the same and reuse its Guid.
 */
using System;
using System.Collections.Generic;
using Domain.DataTransferObject.EdgeConnection;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Stiffness;

namespace Domain.Models.Dimension.PointConnections
{
    /// <summary>
    /// Stiffness and plastic limits of a point connection, compared like an edge connection.
    /// </summary>
    public class PointConnectionType : IPointConnectionType, IDto<PointConnectionTypeDto>
    {
        /// <summary>
        /// Each new instance gets a fresh Guid. The DTO constructor overwrites it, and DeepCopy
        /// sets it to the source's Guid.
        /// </summary>
        public Guid Guid { get; set; } = Guid.NewGuid();
        public string Name { get; set; }
        public DetachEnum Detach { get; set; }
        public IStiffnesses Stiffnesses { get; set; } = new Stiffnesses();
        public IPlasticLimits PlasticLimits { get; set; } = new PlasticLimits();

        public PointConnectionType()
        {
        }

        /// <summary>
        /// The stiffnesses are rebuilt as new Stiffness objects from the DTO's values, so this type
        /// does not share them with the DTO.
        /// </summary>
        public PointConnectionType(PointConnectionTypeDto dto)
        {
            Guid = dto.Guid;
            Name = dto.Name;
            Detach = dto.Detach;
            Stiffnesses = new Stiffnesses(dto.Stiffnesses);
            PlasticLimits = new PlasticLimits(dto.PlasticLimits);
        }

        /// <summary>
        /// The copy keeps the same Guid and Name. Only the two component objects are duplicated,
        /// each through its own DeepCopy.
        /// </summary>
        public IPointConnectionType DeepCopy()
        {
            return new PointConnectionType
            {
                Guid = Guid,
                Name = Name,
                Detach = Detach,
                Stiffnesses = Stiffnesses.DeepCopy(),
                PlasticLimits = PlasticLimits.DeepCopy()
            };
        }

        public IPointConnectionType ShallowCopy()
        {
            // MemberwiseClone leaves the copy sharing the Stiffnesses and PlasticLimits objects,
            // so a change inside one shows in both.
            return (IPointConnectionType)MemberwiseClone();
        }

        /// <summary>
        /// Compares only the physical values and ignores Name and Guid.
        /// </summary>
        public bool EqualProperties(IPointConnectionType other)
        {
            // Detach is not compared either, so two types that differ only in Detach count as
            // equal here.
            if (other == null) return false;
            return Stiffnesses.Equals(other.Stiffnesses) && PlasticLimits.Equals(other.PlasticLimits);
        }

        public bool Equals(IPointConnectionType other)
        {
            if (other == null) return false;
            // string.Equals compares Name ordinally and case-sensitively. The cheap identity
            // checks run before the physical comparison, so it is skipped on a mismatch.
            return string.Equals(Name, other.Name) && Guid == other.Guid && EqualProperties(other);
        }

        /// <summary>
        /// Returns the Guid of the first type with equal physical values, or Guid.Empty.
        /// </summary>
        public Guid GetEqualEdgeConnectionWithGuid(IEnumerable<IPointConnectionType> otherEdgeConnections)
        {
            // The list is walked in order and the first match wins. If this type is in the list,
            // it matches itself and its own Guid comes back.
            foreach (var other in otherEdgeConnections)
            {
                if (EqualProperties(other)) return other.Guid;
            }
            return Guid.Empty;
        }

        public IPlasticLimits MergeStiffnessPlasticLimit()
        {
            return PlasticLimits.GetLimit(Stiffnesses);
        }

        /// <summary>
        /// The casts require the concrete Stiffnesses and PlasticLimits types.
        /// </summary>
        public PointConnectionTypeDto ConvertToDto()
        {
            return new PointConnectionTypeDto
            {
                Guid = Guid,
                Name = Name,
                Detach = Detach,
                Stiffnesses = ((Stiffnesses)Stiffnesses).ConvertToDto(),
                PlasticLimits = ((PlasticLimits)PlasticLimits).ConvertToDto()
            };
        }
    }
}
