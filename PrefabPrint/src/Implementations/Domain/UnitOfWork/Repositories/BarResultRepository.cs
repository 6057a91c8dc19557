/*
 * Serves analysis results for bar elements through a lookup index that maps element guids and load
 * combination guids to their results. The element queries read that index, and the load
 * combination and line index filters are applied to each element's list. GetBarReactionsAlongAxis
 * reduces one element's stored line results in one combination to a shorter list of reactions, and
 * its element-wide overloads wrap those lists into new results, one per combination.
 * GetBarReactionAtPlaneIntersection picks from those reactions the one where a plane cuts the bar.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.ExtensionMethods;
using Common.FileManagement;
using Common.Geometry;
using Domain.Models.Dimension;
using Domain.Models.Dimension.DimensionResult.Maximum;
using Domain.Models.Dimension.DimensionResult.Maximum.Bar;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Services.Element;
using Domain.UnitOfWork.Repository;
using PrefabPrint.Implementations.Domain.Models.Dimension.DimensionResult.Maximum.Rebar;
using PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.FEMResult;
using LineResult = Domain.Models.Dimension.FEMResult.LineResult;

namespace PrefabPrint.Implementations.Domain.UnitOfWork.Repositories
{
    public class BarResultRepository : Repository<IFEMResult>, IBarResultRepository
    {
        #region Fields

        /// <summary>
        /// Index over the context results. The constructor hands it to the base repository, and
        /// every element query here reads from it instead of scanning the context.
        /// </summary>
        private readonly FEMResultRepositoryDictionaryPerformance performanceDictionary =
            new FEMResultRepositoryDictionaryPerformance();

        #endregion


        #region Constructor

        public BarResultRepository(IList<IFEMResult> context) : base(context)
        {
            AddPerformanceDictionary(performanceDictionary);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns -1 for an unknown element. Otherwise it counts the line results of the element's
        /// first stored result only, and the element's other results are not inspected.
        /// </summary>
        public int GetNodeCount(Guid elementGuid)
        {
            performanceDictionary.ElementGuidResults.TryGetValue(elementGuid, out var results);

            return results == null ? -1 : results.First().LineResults.Count;
        }

        public IEnumerable<double> GetNodePlacements(Guid elementGuid)
        {
            performanceDictionary.ElementGuidResults.TryGetValue(elementGuid, out var results);

            // Placements are rounded with order 6 before Distinct, so values that differ only past
            // that rounding count once. An unknown element gives an empty list.
            return results == null ? new List<double>() :
                results.First().LineResults.Select(x => x.Placement.Round(order: 6)).Distinct().ToList();
        }

        public IEnumerable<IFEMResult> GetAllResultOnElement(Guid elementGuid)
        {
            // A known element returns the index's own collection. An unknown one returns a new
            // empty list.
            if (performanceDictionary.ElementGuidResults.ContainsKey(elementGuid))
            {
                return performanceDictionary.ElementGuidResults[elementGuid];
            }

            return new List<IFEMResult>();
        }
        
        /// <summary>
        /// Results are concatenated in the order of the guids given, so a guid listed twice
        /// contributes its results twice.
        /// </summary>
        public IEnumerable<IFEMResult> GetAllResultOnElements(IEnumerable<Guid> elementsGuids)
        {
            var femResults = new List<IFEMResult>();

            foreach (var elementGuid in elementsGuids)
            {
                femResults.AddRange(GetAllResultOnElement(elementGuid));
            }

            return femResults;
        }

        public IEnumerable<IFEMResult> GetAllResultOnElements(IEnumerable<Guid> elementsGuids,
            IEnumerable<Guid> loadCombinationGuids)
        {
            return GetAllResultOnElements(elementsGuids).Where(x =>
                loadCombinationGuids.Contains(x.LoadCombinationGuid));
        }

        public IEnumerable<IFEMResult> GetAllResultWithinLoadCombinationElement(Guid loadCombinationGuid,
            Guid elementGuid)
        {
            return GetAllResultOnElement(elementGuid).Where(x => x.LoadCombinationGuid == loadCombinationGuid);
        }

        public IEnumerable<IFEMResult> GetBarReactionsAlongAxis(IEnumerable<Guid> elementsGuid)
        {
            var femResults = new List<IFEMResult>();

            foreach (var elementGuid in elementsGuid)
            {
                femResults.AddRange(GetBarReactionsAlongAxis(elementGuid));
            }

            return femResults;
        }

        /// <summary>
        /// Builds one synthetic result per load combination known to the dictionary, skipping
        /// combinations with no result on this element.
        /// </summary>
        public IEnumerable<IFEMResult> GetBarReactionsAlongAxis(Guid elementGuid)
        {
            var femResults = new List<IFEMResult>();

            foreach (var loadCombination in performanceDictionary.LoadCombinationGuidResults.Keys)
            {
                // The three-argument overload returns null when this element has no result in the
                // combination, so that combination is skipped.
                var results = GetBarReactionsAlongAxis(loadCombination, elementGuid)?.ToList();

                if (results == null)
                {
                    continue;
                }

                // The type is fully qualified because, inside this namespace, the simple name
                // FEMResult refers to the child namespace Repositories.FEMResult.
                var femResult = new global::Domain.Models.Dimension.FEMResult.FEMResult
                {
                    // Length is the largest reaction placement: reactions at 0, 1.5 and 3 give 3.
                    // LineIndex is 0 because all reactions of the combination go into this one
                    // result.
                    ElementGuid = elementGuid,
                    Length = results.Select(x => x.Placement).Max(),
                    LineIndex = 0,
                    LoadCombinationGuid = loadCombination,
                    LineResults = results
                };

                femResults.Add(femResult);
            }

            return femResults;
        }

        /// <summary>
        /// Dummy implementation of line results given a Fem results. 
        /// </summary>
        public IEnumerable<ILineResult> GetBarReactionsAlongAxis(Guid loadCombinationGuid, Guid elementGuid)
        {
            var lineResults = new List<ILineResult>();
            
            // Only the first result of the combination on this element is used.
            var femResult = GetAllResultWithinLoadCombinationElement(loadCombinationGuid, elementGuid).FirstOrDefault();

            if (femResult == null)
            {
                // Returning null rather than an empty list tells the element-wide overload to skip
                // this combination.
                return null;
            }

            var femLineResults = femResult.LineResults.ToList();

            lineResults.Add(femLineResults.First().DeepCopy());

            // Interior entries are read in pairs (i, i+1) from index 1, and the last entry is left
            // for the end reaction. With 6 line results the pairs are (1,2) and (3,4), giving
            // reactions at the placements of indexes 0, 1, 3 and 5. With 2 line results no pair is
            // read.
            for (int i = 1; i < femLineResults.Count - 1; i += 2)
            {
                lineResults.Add(CenterNodeBeamReaction(femLineResults, i).DeepCopy());
            }

            // EndBeamReaction already returns a copy of the last entry, so the sign switch is
            // applied to that copy and not to the stored result.
            lineResults.Add(EndBeamReaction(femLineResults).SwitchSign().DeepCopy());

            return lineResults;
        }

        public ILineResult GetBarReactionAtPlaneIntersection(Guid loadCombinationGuid,
            IElementDefinition<IBarLocationMark> bar, Plane plane)
        {
            // The bar is taken as a segment from the element placement to the last point of the
            // mark edge, moved from local to global coordinates with the element rotation and
            // placement.
            var lineElement = LineSegment3D.NewLineSegment().Point1(bar.Element.Placement).Point2(
                bar.Mark.Edge.Points.Last().TransformLocalToGlobal(bar.Element.Quaternion, bar.Element.Placement));

            // The plane is cut with the infinite line through the segment, so the check below is
            // what limits the hit to the bar itself.
            var intersectionPoint = plane.GetIntersectionPoint(lineElement.GetLine());

            if (intersectionPoint == null || !lineElement.IsOnSegment(intersectionPoint))
                return null;

            // This is the distance from the bar start to the intersection. For a bar from (0,0,0)
            // to (4,0,0) and the plane x = 1, it is 1.
            var lineResultPlacement = new Point3D(bar.Element.Placement, intersectionPoint).GetLength();
            // Placements must match within 1e-6, so a hit between nodes, where no reaction exists,
            // returns null.
            return GetBarReactionsAlongAxis(loadCombinationGuid, bar.Element.Guid).FirstOrDefault(x =>
                Math.Abs(x.Placement - lineResultPlacement) < Math.Pow(10, -6));
        }


        public IFEMResult GetAllResultWithinLoadCombinationElementAndLineIndex(Guid loadCombinationGuid,
            Guid elementGuid, int lineIndex)
        {
            return GetAllResultWithinLoadCombinationElement(loadCombinationGuid, elementGuid).FirstOrDefault(x =>
                x.LineIndex == lineIndex);
        }

        /// <summary>
        /// Puts all results of the given elements into a new BarElementsResultValueSelector. The
        /// overload below first restricts them to the given load combinations.
        /// </summary>
        public IElementsResultValueSelector<IBarElementResultValueSelector, IFEMResult> GetMaximumResult(
            IEnumerable<Guid> elementGuids)
        {
            return new BarElementsResultValueSelector().AddRange(GetAllResultOnElements(elementGuids));
        }

        public IElementsResultValueSelector<IBarElementResultValueSelector, IFEMResult> GetMaximumResult(
            IEnumerable<Guid> elementGuids, IEnumerable<Guid> loadCombinationGuids)
        {
            return new BarElementsResultValueSelector().AddRange(
                GetAllResultOnElements(elementGuids, loadCombinationGuids));
        }


        #endregion

        #region Private Methods

        /// <summary>
        /// Returns null for an empty sequence. Otherwise it returns a copy of the last line result,
        /// so callers can change it without touching stored data.
        /// </summary>
        private static ILineResult EndBeamReaction(IEnumerable<ILineResult> lineResults)
        {
            return lineResults.LastOrDefault()?.DeepCopy();
        }

        /// <summary>
        /// Builds an interior node reaction as the change from entry startIndex to startIndex+1,
        /// placed at startIndex. A Force.X of 10 followed by -4 gives -14. The loop that calls it
        /// stops before the last entry, which keeps startIndex+1 a valid index.
        /// </summary>
        private static ILineResult CenterNodeBeamReaction(IReadOnlyList<ILineResult> lineResults, int startIndex)
        {
            return new LineResult
            {
                Placement = lineResults[startIndex].Placement,
                Force = new Force
                {
                    X = lineResults[startIndex + 1].Force.X - lineResults[startIndex].Force.X,
                    Y = lineResults[startIndex + 1].Force.Y - lineResults[startIndex].Force.Y,
                    Z = lineResults[startIndex + 1].Force.Z - lineResults[startIndex].Force.Z,
                },
                Moment = new Force
                {
                    X = lineResults[startIndex + 1].Moment.X - lineResults[startIndex].Moment.X,
                    Y = lineResults[startIndex + 1].Moment.Y - lineResults[startIndex].Moment.Y,
                    Z = lineResults[startIndex + 1].Moment.Z - lineResults[startIndex].Moment.Z,
                }
            };
        }

        #endregion
    }
}
