/*
 * Stores one point of a line result: its position along the line, a force vector and a moment
 * vector. Rotate and SwitchSign change both vectors in place, and the zero checks need both
 * vectors to be zero within tolerance.
 */
using Common.FileManagement;
using Common.Geometry;
using Common.Interfaces.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.FEMResult;
using System;

namespace Domain.Models.Dimension.FEMResult
{
    public class LineResult : ILineResult
    {
        public LineResult()
        {
        }

        public LineResult(LineResultDto dto)
        {
            Placement = dto.Placement;
            // The DTO's vectors are copied into new Force objects, so later changes here do not
            // reach the DTO.
            Force = new Force(dto.Force);
            Moment = new Force(dto.Moment);
        }

        public double Placement { get; set; }
        public IForce Force { get; set; } = new Force();
        public IForce Moment { get; set; } = new Force();

        public ILineResult Rotate(Quaternion quaternion)
        {
            Force.Rotate(quaternion);
            Moment.Rotate(quaternion);
            return this;
        }

        public ILineResult SwitchSign()
        {
            Force.SwitchSign();
            Moment.SwitchSign();
            return this;
        }

        public bool IsZero()
        {
            if (!Force.IsZero()) return false;
            if (!Moment.IsZero()) return false;
            return true;
        }

        public bool IsZero(int decimalTolerance)
        {
            if (!Force.IsZero(decimalTolerance)) return false;
            if (!Moment.IsZero(decimalTolerance)) return false;
            return true;
        }

        /// <summary>
        /// Uses the same component mapping as the FEMResult queries; any other ForceType throws.
        /// </summary>
        public double GetForceValue(ForceType forceType)
        {
            switch (forceType)
            {
                case ForceType.ForceX: return Force.X;
                case ForceType.ForceY: return Force.Y;
                case ForceType.ForceZ: return Force.Z;
                case ForceType.MomentX: return Moment.X;
                case ForceType.MomentY: return Moment.Y;
                case ForceType.MomentZ: return Moment.Z;
                default: throw new ArgumentOutOfRangeException(nameof(forceType), forceType, null);
            }
        }

        public ILineResult DeepCopy()
        {
            return new LineResult
            {
                Placement = Placement,
                Force = Force.DeepCopy(),
                Moment = Moment.DeepCopy()
            };
        }

        public ILineResult ShallowCopy()
        {
            // Copies only the references, so the clone shares its Force and Moment objects, and a
            // Rotate or SwitchSign on either changes both.
            return (ILineResult)MemberwiseClone();
        }

        public LineResultDto ConvertToDto()
        {
            // Both vectors must be Force instances for these casts to succeed. Because
            // Force.ConvertToDto returns the force itself, the DTO shares its vectors with this
            // line result.
            return new LineResultDto
            {
                Placement = Placement,
                Force = ((Force)Force).ConvertToDto(),
                Moment = ((Force)Moment).ConvertToDto()
            };
        }
    }
}
