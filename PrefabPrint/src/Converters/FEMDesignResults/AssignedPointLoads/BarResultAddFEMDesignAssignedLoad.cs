/*
 * Adds point loads that sit on bars into the stored bar analysis results. The public entry joins
 * the given loads, plus every cover point load from the repository, to bar elements by assigned
 * element guid, and caches all bar results in allBarResults. Then, for each bar that has loads, it
 * walks each calculated load combination. For every second line result row it rebuilds the node
 * position along the bar. A load placed exactly at that position is rotated into bar axes and
 * added to the force or moment of one row. allBarResults is filled only by
 * AddAssignedPointLoadsToBarResults, so the private methods depend on that call coming first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Services.Element;
using Domain.Services.Loads;
using Domain.UnitOfWork;
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;

namespace PrefabPrint.Converters.FEMDesignResults.AssignedPointLoads
{
    public class BarResultAddFEMDesignAssignedLoad
    {
        private readonly IUnitOfWork unitOfWork;
        private List<IFEMResult> allBarResults;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly IJoinLoads joinLoads;

        public BarResultAddFEMDesignAssignedLoad(IUnitOfWork unitOfWork, IElementJoinedMarkService elementJoinedMarkService, IJoinLoads joinLoads)
        {
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.joinLoads = joinLoads;
        }

        public void AddAssignedPointLoadsToBarResults(IEnumerable<IPointLoad> pointLoadsAssignedToElements)
        {
            var bars = elementJoinedMarkService.GetAllBarElements().ToList();
            var barGuids = bars.Select(x => x.Element.Guid).ToList();
            var pointLoadsAssignedToBars = GetAllPointLoadsAssignedToBars(pointLoadsAssignedToElements, barGuids);
            allBarResults = unitOfWork.FEMResultRepository.GetAllFEMResultOnElements(barGuids).ToList();
            
            foreach (var bar in bars)
            {
                // Bars with no assigned loads are skipped, and their results are left untouched.
                var pointLoadsAssignedToThisBar = pointLoadsAssignedToBars.Where(x => x.AssignedToElementGuid == bar.Element.Guid).ToList();

                if(pointLoadsAssignedToThisBar.Any())
                    AddAssignedPointLoadsToBarInAllLoadCombinations(pointLoadsAssignedToThisBar, bar);
            }
        }

        private void AddAssignedPointLoadsToBarInAllLoadCombinations(IReadOnlyCollection<IPointLoad> pointLoadsAssignedToBar, 
            IElementDefinition<IBarLocationMark> bar)
        {
            // The inverse is taken from a deep copy of the bar's quaternion. It later turns global
            // load vectors into bar axes.
            var quaternionInverse = bar.Element.Quaternion.DeepCopy().Inverse();
            var femResults = allBarResults.Where(x => x.ElementGuid == bar.Element.Guid).ToList();
            
            var barStartPoint = bar.Element.Placement;

            var cylinderCentralAxelPointInDirOfRotatedX = bar.Element.Quaternion.GetLeftVector(); 
            
            var loadCombinations = unitOfWork.LoadCombinationRepository.GetAllCalculatedInFemDesign()
                                             .Select(x => x.Guid);
            
            foreach (var loadCombinationGuid in loadCombinations)
            {
                var pointLoadsOnBar = joinLoads.PointLoads(pointLoadsAssignedToBar, loadCombinationGuid).ToList();

                // Only the first result for the combination is used. Combinations without a result
                // for this bar are skipped.
                var femResult = femResults.FirstOrDefault(x => x.LoadCombinationGuid == loadCombinationGuid);
                
                if(femResult == null)
                    continue;
                
                var lineResultCount = femResult.LineResults.Count;
                
                // The loop steps by two and stops before the last index. With 6 rows it visits 0,
                // 2 and 4. With 5 rows it visits only 0 and 2.
                for (var lineResultIndex = 0; lineResultIndex < lineResultCount - 1; lineResultIndex += 2)
                {
                    // Node position = bar start + left vector scaled by the row's Placement. Both
                    // are deep-copied before the chained Add and Scale. Example: start (0,0,0),
                    // left vector (1,0,0) and Placement 2.5 give (2.5,0,0) and a distance of 2.5.
                    var nodePlacement = barStartPoint.DeepCopy().
                                                      Add(cylinderCentralAxelPointInDirOfRotatedX.
                                                          DeepCopy().Scale(femResult.LineResults[lineResultIndex].Placement));
                    var distance = new Point3D(barStartPoint, nodePlacement).GetLength();

                    AddPointLoads(pointLoadsOnBar, femResult, lineResultIndex, nodePlacement, quaternionInverse, distance);
                }
            }
        }

        private static void AddPointLoads(IEnumerable<IPointLoad> pointLoads, IFEMResult femResult, int lineResultIndex, 
            Point3D nodePlacement, Quaternion quaternionInverse, double distance)
        {
            foreach (var pointLoad in pointLoads)
            {
                // Only loads whose placement Equals the rebuilt node position are added here.
                if (!nodePlacement.Equals(pointLoad.Placement))
                    continue;

                var resultantVector = pointLoad.GetResultantVector().Rotate(quaternionInverse);
                var femIndex = 0;
                // Row 0 always receives the load. Otherwise the load goes to lineResultIndex when
                // distance is below that row's Placement, and to the row before it if not.
                // Example: index 2 with Placement 3.0 and distance 3.0 goes to row 1.
                if (lineResultIndex != 0)
                {
                    femIndex = distance < femResult.LineResults[lineResultIndex].Placement
                                   ? lineResultIndex
                                   : lineResultIndex - 1;
                }
                
                // Before the Y and Z components are negated below, row 0 first gets Scale(-1)
                // applied to the rotated vector.
                if(lineResultIndex == 0)
                    resultantVector.Scale(-1);

                var resultantVectorNew = new Point3D(resultantVector.X, -resultantVector.Y, -resultantVector.Z);

                // Force loads go into the row's Force. Every other load type goes into Moment.
                if (pointLoad.LoadType == Domain.DataTransferObject.Enums.LoadType.Force) 
                    femResult.LineResults[femIndex].Force.Add(resultantVectorNew);
                else
                    femResult.LineResults[femIndex].Moment.Add(resultantVectorNew);
            }
        }
        
        
        /// <summary>
        /// Adds every cover point load from the repository to the given loads, then inner-joins on
        /// AssignedToElementGuid. Loads not on a bar drop out. A load present in both sources, or
        /// matched by a repeated guid, appears more than once.
        /// </summary>
        private List<IPointLoad> GetAllPointLoadsAssignedToBars(IEnumerable<IPointLoad> pointLoadsAssignedToElements, 
            IEnumerable<Guid> barGuids)
        {
            var allPointLoadsInDatabase = pointLoadsAssignedToElements.ToList();
            allPointLoadsInDatabase.AddRange(unitOfWork.CoverPointLoadRepository.GetAll());

            var result = barGuids.Join(allPointLoadsInDatabase, elementGuid => elementGuid, pointLoad => pointLoad.AssignedToElementGuid, 
                                       (elementGuid, pointLoad) => pointLoad).ToList();
            return result;
        }
    }
}
