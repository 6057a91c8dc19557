/*
 * Serves FEM results by element and load combination, and derives bar reactions from a bar's line
 * results. Per-element results come from a keyed lookup that the constructor registers. A
 * load-combination filter sits on top of it, and each reaction method takes the first FEM result
 * it returns. A reaction is the start line result, the sign-switched last line result, or the
 * difference between two neighbouring interior results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.Services;
using Domain.Models.Dimension;
using Domain.Models.Dimension.FEMResult;
using Domain.Services.Element;
using Domain.UnitOfWork.Repository;
using PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.FEMResult;

namespace PrefabPrint.Implementations.Domain.UnitOfWork.Repositories
{
    public class FEMResultRepository : Repository<IFEMResult>, IFEMResultRepository
    {
        private readonly FEMResultRepositoryDictionaryPerformance performanceDictionary =
            new FEMResultRepositoryDictionaryPerformance();

        public FEMResultRepository(IEnumerable<IFEMResult> context) : base(context)
        {
            AddPerformanceDictionary(performanceDictionary);
        }

        public IEnumerable<IFEMResult> GetAllFEMResultOnElements(IEnumerable<Guid> elementGuids)
        {
            var allFemResults = new List<IFEMResult>();
            foreach (var elementGuid in elementGuids)
            {
                allFemResults.AddRange(GetAllFEMResultOnElement(elementGuid));
            }

            return allFemResults;
        }

        public IEnumerable<IFEMResult> GetAllFEMResultOnElement(Guid elementGuid)
        {
            performanceDictionary.ElementGuidResults.TryGetValue(elementGuid, out var femResults);
            // A missing element becomes an empty list, so GetAllFEMResultOnElements and the Where
            // filters below need no null checks.
            return femResults ?? new List<IFEMResult>();
        }

        public IEnumerable<IFEMResult> GetAllFEMResultWithinLoadCombinationElement(Guid loadCombinationGuid,
            Guid elementGuid)
        {
            return GetAllFEMResultOnElement(elementGuid).Where(x => x.LoadCombinationGuid == loadCombinationGuid);
        }

        public IEnumerable<ILineResult> GetBarReactionsAlongAxis(Guid loadCombinationGuid, Guid elementGuid)
        {
            var lineResults = new List<ILineResult>();

            var femResult = GetAllFEMResultWithinLoadCombinationElement(loadCombinationGuid, elementGuid).FirstOrDefault();
            // No matching FEM result gives null here, not an empty list.
            if (femResult == null) return null;
            var femLineResults = femResult.LineResults.ToList();

            lineResults.Add(femLineResults.First().DeepCopy());
            // Interior results are taken in pairs (i, i+1). With five line results (indices 0 to
            // 4), the loop runs for i = 1 and i = 3, giving start, two center nodes and end: four
            // reactions.
            for (var i = 1; i < femLineResults.Count - 1; i = i + 2)
            {
                lineResults.Add(CenterNodeBeamReaction(femLineResults, i).DeepCopy());
            }

            lineResults.Add(EndBeamReaction(femLineResults).DeepCopy());
            return lineResults;
        }

        public ILineResult GetBarReactionAtPlaneIntersection(Guid loadCombinationGuid, IElementDefinition<global::Domain.Models.Dimension.Mark.Bars.IBarLocationMark> bar, Plane plane)
        {
            // The axis runs from the element placement to the mark's last edge point, moved from
            // local to global coordinates with the element's quaternion and placement.
            var barAxis = LineSegment3D.NewLineSegment().Point1(bar.Element.Placement).Point2(bar.Mark.Edge.Points.Last().TransformLocalToGlobal(bar.Element.Quaternion, bar.Element.Placement));
            var intersectionPoint = plane.GetIntersectionPoint(barAxis.GetLine(), 6);

            // No intersection point, or one that lies off the segment, returns null.
            if (intersectionPoint == null || !barAxis.IsOnSegment(intersectionPoint, 4)) return null;
            
            // Distance from the bar start to the hit, compared below with line-result placements:
            // with an edge length of 3 and a hit at 1.5, the method looks for an interior result
            // placed at 1.5.
            var newPlacement = new Point3D(bar.Element.Placement, intersectionPoint).GetLength();

            var femResult = GetAllFEMResultWithinLoadCombinationElement(loadCombinationGuid, bar.Element.Guid).FirstOrDefault();
            if (femResult == null) return null;
            var femLineResults = femResult.LineResults.ToList();
            // Within 1e-4 of either end, the start result or the end reaction is returned without
            // searching interior nodes.
            if (Math.Abs(newPlacement) < Math.Pow(10, -4))
                return femLineResults.First().DeepCopy();
            else if (Math.Abs(newPlacement - bar.Mark.Edge.GetLength()) < Math.Pow(10, -4))
                return EndBeamReaction(femLineResults);

            for (var i = 1; i < femLineResults.Count - 1; i++)
            {
                if (Math.Abs(femLineResults[i].Placement - newPlacement) <= Math.Pow(10, -4))
                    return CenterNodeBeamReaction(femLineResults, i);
            }
            return null;
        }

        private static ILineResult EndBeamReaction(IEnumerable<ILineResult> lineResults)
        {
            return lineResults.LastOrDefault()?.DeepCopy().SwitchSign();
        }

        /// <summary>
        /// Placement comes from startIndex, and each force and moment component is the next result
        /// minus this one. For example, Force.Z of 10 at startIndex and 4 at startIndex+1 gives -6.
        /// Callers keep startIndex+1 inside the list.
        /// </summary>
        private static ILineResult CenterNodeBeamReaction(IReadOnlyList<ILineResult> lineResults, int startIndex)
        {
            return new LineResult()
            {
                Placement = lineResults[startIndex].Placement,
                Force = new Force()
                {
                    X = lineResults[startIndex + 1].Force.X - lineResults[startIndex].Force.X,
                    Y = lineResults[startIndex + 1].Force.Y - lineResults[startIndex].Force.Y,
                    Z = lineResults[startIndex + 1].Force.Z - lineResults[startIndex].Force.Z
                },
                Moment = new Force()
                {
                    X = lineResults[startIndex + 1].Moment.X - lineResults[startIndex].Moment.X,
                    Y = lineResults[startIndex + 1].Moment.Y - lineResults[startIndex].Moment.Y,
                    Z = lineResults[startIndex + 1].Moment.Z - lineResults[startIndex].Moment.Z
                }
            };
        }

        public IFEMResult GetAllFEMResultWithinLoadCombinationElementAndLineIndex(Guid loadCombinationGuid, Guid elementGuid, int lineIndex)
        {
            return GetAllFEMResultWithinLoadCombinationElement(loadCombinationGuid, elementGuid).FirstOrDefault(x => x.LineIndex == lineIndex);
        }
    }
}
