/*
 * Describes an edge connection by its friction, stiffnesses, plastic limits and detach setting,
 * and converts to and from EdgeConnectionDto. EqualProperties compares only these mechanical
 * settings, which lets GetEqualEdgeConnectionWithGuid find an existing connection with the same
 * behaviour. Equals also requires the same name and Guid.
 */
using Common.Geometry;
using Common.Interfaces.Math;
using Domain.DataTransferObject.EdgeConnection;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Stiffness;
using System;
using System.Collections.Generic;

namespace Domain.Models.Dimension.EdgeConnection
{
    public class EdgeConnection : IEdgeConnection, IDto<EdgeConnectionDto>
    {
        public string Name { get; set; }
        public double FrictionCoefficient { get; set; }
        public IStiffnesses Stiffnesses { get; set; } = new Stiffnesses();
        public IPlasticLimits PlasticLimits { get; set; } = new PlasticLimits();
        public DetachEnum Detach { get; set; }

        public EdgeConnection() { }

        public EdgeConnection(EdgeConnectionDto dto)
        {
            Guid = dto.Guid;
            Name = dto.Name;
            FrictionCoefficient = dto.FrictionCoefficient;
            Detach = dto.Detach;
            Stiffnesses = new Stiffnesses(dto.Stiffnesses);
            PlasticLimits = new PlasticLimits(dto.PlasticLimits);
        }
        /// <summary>
        /// The copy keeps this Guid, and the stiffnesses and plastic limits are deep-copied.
        /// </summary>
        public IEdgeConnection DeepCopy()
        {
            return new EdgeConnection
            {
                Guid = this.Guid,
                Name = this.Name,
                FrictionCoefficient = this.FrictionCoefficient,
                Detach = this.Detach,
                Stiffnesses = this.Stiffnesses.DeepCopy(),
                PlasticLimits = this.PlasticLimits.DeepCopy(),
            };
        }

        public IEdgeConnection ShallowCopy()
        {
            return (IEdgeConnection)MemberwiseClone();
        }

        /// <summary>
        /// Requires Stiffnesses and PlasticLimits to be the concrete Stiffnesses and PlasticLimits
        /// classes; other implementations throw InvalidCastException.
        /// </summary>
        public EdgeConnectionDto ConvertToDto()
        {
            return new EdgeConnectionDto
            {
                Guid = Guid,
                Name = Name,
                FrictionCoefficient = FrictionCoefficient,
                Detach = Detach,
                Stiffnesses = ((Stiffnesses)Stiffnesses).ConvertToDto(),
                PlasticLimits = ((PlasticLimits)PlasticLimits).ConvertToDto(),
            };
        }

        /// <summary>
        /// Name and Guid are ignored. Friction may differ by up to 0.001, and the two sub-objects
        /// are compared with their own Equals.
        /// </summary>
        public bool EqualProperties(IEdgeConnection other)
        {
            if (other == null) return false;
            if (Detach != other.Detach) return false;
            if (Math.Abs(FrictionCoefficient - other.FrictionCoefficient) > 0.001) return false;
            if (!Stiffnesses.Equals(other.Stiffnesses)) return false;
            if (!PlasticLimits.Equals(other.PlasticLimits)) return false;
            return true;
        }

        public bool Equals(IEdgeConnection other)
        {
            if (other == null) return false;
            // This is an ordinal name comparison, and two null names count as equal.
            if (!string.Equals(Name, other.Name)) return false;
            if (Guid != other.Guid) return false;
            
            return EqualProperties(other);
        }

        /// <summary>
        /// Returns the Guid of the first entry with the same properties, or Guid.Empty when none
        /// match.
        /// </summary>
        public Guid GetEqualEdgeConnectionWithGuid(IEnumerable<IEdgeConnection> otherEdgeConnections)
        {
            foreach (var otherEdgeConnection in otherEdgeConnections)
            {
                if (EqualProperties(otherEdgeConnection)) return otherEdgeConnection.Guid;
            }
            return Guid.Empty;
        }
        /// <summary>
        /// Hands the current stiffnesses to PlasticLimits.GetLimit and returns its result.
        /// </summary>
        public IPlasticLimits MergeStiffnessPlasticLimit()
        {
            return PlasticLimits.GetLimit(Stiffnesses);
        }

        /// <summary>
        /// Each new connection gets a fresh Guid; the DTO constructor and DeepCopy overwrite it.
        /// </summary>
        public Guid Guid { get; set; } = Guid.NewGuid();

    }
}
