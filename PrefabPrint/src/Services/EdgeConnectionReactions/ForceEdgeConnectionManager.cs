/*
 * Reduces force and moment line distributions from stored dimension results to single non-negative
 * extremum values. It then aggregates them per edge line, per element across all load
 * combinations, across sets of elements, and across the shell elements on a plane. GetForce picks
 * the distribution component and GetLineDistributionExtremum turns it into a magnitude. The
 * aggregating methods take maximums, appending 0 so that empty inputs give 0 instead of throwing.
 * ExtremumLoad instead groups a list of results by element and records which load combination
 * produced each element's largest value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using Domain.Services.EdgeConnectionReactions;
using Domain.Services.Enum;
using Domain.UnitOfWork;

namespace PrefabPrint.Services.EdgeConnectionReactions
{
    public class ForceEdgeConnectionManager : IForceEdgeConnectionManager
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementJoinedMarkService elementJoinedMarkService;

        public ForceEdgeConnectionManager(IUnitOfWork unitOfWork, IElementJoinedMarkService elementJoinedMarkService)
        {
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
        }

        /// <summary>
        /// Covers every shell element the joined-mark service finds on the plane; the overload
        /// below narrows them to one storey.
        /// </summary>
        public Double ExtremumLoadOnPlane(ForceType forceType, ExtremumType extremumType, Common.Geometry.Plane plane)
        {
            var wallElements = elementJoinedMarkService.GetShellElements(plane);

            return ExtremumLoadOnElements(forceType, extremumType, wallElements.Select(x => x.Element.Guid));
        }

        public Double ExtremumLoadOnPlane(ForceType forceType, ExtremumType extremumType, Common.Geometry.Plane plane, Guid storeyGuid)
        {
            var wallElements = elementJoinedMarkService.GetShellElements(plane, storeyGuid);

            return ExtremumLoadOnElements(forceType, extremumType, wallElements.Select(x => x.Element.Guid));
        }

        /// <summary>
        /// Largest element extremum, or 0 for an empty sequence.
        /// </summary>
        public Double ExtremumLoadOnElements(ForceType forceType, ExtremumType extremumType, IEnumerable<Guid> elementGuids)
        {
            return elementGuids.Select(elementGuid => ExtremumLoadOnElement(forceType, extremumType, elementGuid)).Concat(new Double[]{0}).Max();
        }

        /// <summary>
        /// Takes the largest extremum over every load combination in the repository, or 0 when
        /// there are none.
        /// </summary>
        public Double ExtremumLoadOnElement(ForceType forceType, ExtremumType extremumType, Guid elementGuid)
        {
            return unitOfWork.LoadCombinationRepository.GetAll().Select(loadCombination => ExtremumLoadOnElementInLoadCombination(forceType, extremumType, elementGuid, loadCombination.Guid)).Concat(new Double[]{0}).Max();
        }

        public IList<IMaximumLoad> ExtremumLoad(ForceType forceType, ExtremumType extremumType, IList<IDimensionResult> result)
        {
            var list = new List<IMaximumLoad>();

            var anyResult = result.Any();

            if (!anyResult)
                return list;

            var orderByElement = result.OrderBy(x => x.ElementGuid).ToList();

            var firstDimensionResult = orderByElement.First();

            var maximumLoad = new MaximumLoad()
            {
                ElementGuid = firstDimensionResult.ElementGuid,
                LineIndex = firstDimensionResult.LineIndex,
                LoadCombinationGuid = firstDimensionResult.LoadCombinationGuid,
                Maximum = GetLineDistributionExtremum(extremumType, GetForce(forceType, firstDimensionResult))
            };

            var tempGuid = firstDimensionResult.ElementGuid;
            foreach (var dimensionResult in orderByElement.Skip(1))
            {
                // A new element starts, so the finished entry is stored before a new one is
                // seeded.
                if (tempGuid != dimensionResult.ElementGuid)
                {
                    list.Add(maximumLoad);

                    maximumLoad = new MaximumLoad()
                    {
                        ElementGuid = dimensionResult.ElementGuid,
                        LineIndex = dimensionResult.LineIndex,
                        LoadCombinationGuid = dimensionResult.LoadCombinationGuid,
                        Maximum = GetLineDistributionExtremum(extremumType, GetForce(forceType, dimensionResult))
                    };

                    tempGuid = dimensionResult.ElementGuid;
                    continue;
                }

                var test = GetLineDistributionExtremum(extremumType, GetForce(forceType, dimensionResult));

                if (maximumLoad.Maximum < test)
                {
                    maximumLoad.Maximum = test;
                    maximumLoad.LoadCombinationGuid = dimensionResult.LoadCombinationGuid;
                }

                tempGuid = dimensionResult.ElementGuid;
            }

            // The last element's entry is only added after the loop.
            list.Add(maximumLoad);

            return list;
        }

        public Double ExtremumLoadOnElementInLoadCombination(ForceType forceType, ExtremumType extremumType, Guid elementGuid, Guid loadCombinationGuid)
        {
            var dimensionResults = unitOfWork.DimensionResultRepository.GetDimensionResults(loadCombinationGuid, elementGuid);

            // No stored results for this element and combination count as zero load.
            if (dimensionResults == null)
                return 0;

            var transformResult = dimensionResults.Select(dimensionResult => GetForce(forceType, dimensionResult));

            return transformResult.Select(lineDistribution => GetLineDistributionExtremum(extremumType, lineDistribution)).Concat(new Double[]{0}).Max();
        }

        public Double ExtremumLoadOnElementInLoadCombination(ForceType forceType, ExtremumType extremumType, Guid elementGuid, Int32 lineIndex, Guid loadCombinationGuid)
        {
            var dimensionResult = unitOfWork.DimensionResultRepository.GetDimensionResult(loadCombinationGuid, elementGuid, lineIndex);

            if (dimensionResult == null)
                return 0;

            var distribution = GetForce(forceType, dimensionResult);

            return GetLineDistributionExtremum(extremumType, distribution);
        }

        /// <summary>
        /// Maps the force type to one component of the force or moment distribution; an
        /// unrecognized value throws ArgumentOutOfRangeException.
        /// </summary>
        public IEnumerable<ILineDistribution>? GetForce(ForceType forceType, IDimensionResult dimensionResult)
        {
            switch (forceType)
            {
                case ForceType.ForceX:
                    return dimensionResult.ForceDistribution.X;
                case ForceType.ForceY:
                    return dimensionResult.ForceDistribution.Y;
                case ForceType.ForceZ:
                    return dimensionResult.ForceDistribution.Z;
                case ForceType.MomentX:
                    return dimensionResult.MomentDistribution.X;
                case ForceType.MomentY:
                    return dimensionResult.MomentDistribution.Y;
                case ForceType.MomentZ:
                    return dimensionResult.MomentDistribution.Z;
                default:
                    throw new ArgumentOutOfRangeException(nameof(forceType), forceType, null);
            }
        }

        public Double GetDimensionLoadExtremum(ForceType forceType, ExtremumType extremumType, IDimensionResult dimensionResult)
        {
            var distribution = GetForce(forceType, dimensionResult);

            return GetLineDistributionExtremum(extremumType, distribution);
        }

        /// <summary>
        /// All three modes return non-negative numbers and compare only the end values y1 and y2 of
        /// each segment. For a segment running from -3 to 5, MaximumAbsolute gives 5, Maximum gives
        /// 5, and Minimum gives 3, the magnitude of the most negative value. Maximum gives 0 when
        /// no value is positive, and Minimum gives 0 when none is negative.
        /// </summary>
        private Double GetLineDistributionExtremum(ExtremumType extremumType, IEnumerable<ILineDistribution>? distribution)
        {
            switch (extremumType)
            {
                case ExtremumType.MaximumAbsolute:
                    return MaximumAbsoluteForce(distribution);
                case ExtremumType.Maximum:
                    var maxCheck = MaximumForce(distribution);
                    return maxCheck < 0 ? 0 : maxCheck;
                case ExtremumType.Minimum:
                    var minCheck = MinimumForce(distribution);
                    return 0 < minCheck ? 0 : Math.Abs(minCheck);
                default:
                    throw new ArgumentOutOfRangeException(nameof(extremumType), extremumType, null);
            }
        }

        private Double MaximumAbsoluteForce(IEnumerable<ILineDistribution>? distribution)
        {
            // A null distribution, which GetForce's nullable result allows, counts as zero here
            // and in the two methods below.
            if (distribution == null)
                return 0;

            return distribution.Select(lineDistribution => Math.Max(Math.Abs(lineDistribution.y1), Math.Abs(lineDistribution.y2))).Concat(new Double[]{0}).Max();
        }

        private Double MaximumForce(IEnumerable<ILineDistribution>? distribution)
        {
            if (distribution == null)
                return 0;

            return distribution.Select(lineDistribution => Math.Max(lineDistribution.y1, lineDistribution.y2)).Concat(new Double[]{0}).Max();
        }

        private Double MinimumForce(IEnumerable<ILineDistribution>? distribution)
        {
            if (distribution == null)
                return 0;

            // Concatenating 0 keeps the minimum at or below 0, so an all-positive distribution
            // yields 0.
            return distribution.Select(lineDistribution => Math.Min(lineDistribution.y1, lineDistribution.y2)).Concat(new Double[]{0}).Min();
        }
    }
}
