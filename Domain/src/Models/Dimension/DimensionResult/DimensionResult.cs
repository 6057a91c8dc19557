/*
 * Holds the distributed force and moment along one line of an element for one load combination.
 * Each is split into X, Y and Z lists of linear segments. GetForceType maps a ForceType to one of
 * these six lists, and the resultant methods sum the matching per-segment figures over that list.
 * Conversion to and from DimensionResultDto rebuilds both distributions, and ConvertToDto needs
 * them to be concrete ForceDistribution instances.
 */
using Common.Interfaces.Geometry;
using Common.Interfaces.Math;
using Domain.DataTransferObject.DimensionResult;
using Domain.DataTransferObject.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Domain.Models.Dimension.DimensionResult
{
    public class DimensionResult : IDimensionResult, IDto<DimensionResultDto>
    {
        public Guid Guid { get; set; } = Guid.NewGuid();
        public Guid LoadCombinationGuid { get; set; }
        public Guid ElementGuid { get; set; }
        public int LineIndex { get; set; }
        public IForceDistribution ForceDistribution { get; set; } = new ForceDistribution();
        public IForceDistribution MomentDistribution { get; set; } = new ForceDistribution();
        public double Length { get; set; }
        public bool MovingLocal { get; set; }

        public DimensionResult() { }

        public DimensionResult(DimensionResultDto dto)
        {
            Guid = dto.Guid;
            LoadCombinationGuid = dto.LoadCombinationGuid;
            ElementGuid = dto.ElementGuid;
            LineIndex = dto.LineIndex;
            ForceDistribution = new ForceDistribution(dto.ForceDistribution);
            MomentDistribution = new ForceDistribution(dto.MomentDistribution);
            Length = dto.Length;
            MovingLocal = dto.MovingLocal;
        }

        /// <summary>
        /// Counts segments, not resultants: the lengths of the six lists added together.
        /// </summary>
        public int ResultCount()
        {
            return ForceDistribution.ResultCount() + MomentDistribution.ResultCount();
        }

        /// <summary>
        /// Each segment adds its average value times its length. For example, [0,2] at a flat 3
        /// plus [2,3] rising from 0 to 4 gives 6 + 2 = 8.
        /// </summary>
        public double GetResultant(ForceType forceType)
        {
            return GetForceType(forceType).Sum(lineDistribution => lineDistribution.GetResultant());
        }

        /// <summary>
        /// Each segment clips start and end to its own extent before adding its share, so the parts
        /// of the range outside a segment add nothing.
        /// </summary>
        public double GetResultantBetweenPoints(ForceType forceType, double start, double end)
        {
            return GetForceType(forceType).Sum(lineDistribution => lineDistribution.GetResultantBetweenPoints(start, end));
        }

        public double GetResultantMoment(ForceType forceType)
        {
            return GetForceType(forceType).Sum(lineDistribution => lineDistribution.GetResultantMoment());
        }

        /// <summary>
        /// Each segment's moment is taken about start, not about the origin.
        /// </summary>
        public double ResultantMomentBetweenPoints(ForceType forceType, double start, double end)
        {
            return GetForceType(forceType).Sum(lineDistribution => lineDistribution.GetResultantMomentBetweenPoints(start, end));
        }

        /// <summary>
        /// For the six known types this returns the distribution's live list, so changes to it
        /// change this result. Any other value gets a new empty list, which makes every sum above
        /// 0.
        /// </summary>
        public IEnumerable<ILineDistribution> GetForceType(ForceType forceType)
        {
            switch (forceType)
            {
                case ForceType.ForceX:
                    return ForceDistribution.X;
                case ForceType.ForceY:
                    return ForceDistribution.Y;
                case ForceType.ForceZ:
                    return ForceDistribution.Z;
                case ForceType.MomentX:
                    return MomentDistribution.X;
                case ForceType.MomentY:
                    return MomentDistribution.Y;
                case ForceType.MomentZ:
                    return MomentDistribution.Z;
                default:
                    return new List<ILineDistribution>();
            }
        }

        public DimensionResultDto ConvertToDto()
        {
            return new DimensionResultDto
            {
                Guid = Guid,
                LoadCombinationGuid = LoadCombinationGuid,
                ElementGuid = ElementGuid,
                LineIndex = LineIndex,
                ForceDistribution = ((ForceDistribution)ForceDistribution).ConvertToDto(),
                MomentDistribution = ((ForceDistribution)MomentDistribution).ConvertToDto(),
                Length = Length,
                MovingLocal = MovingLocal,
            };
        }
    }
}
