/*
 * Adjusts edge results between shell elements that meet. It returns early when no analysis results
 * exist. Otherwise it gathers shell cover marks, their unique planes ordered by ascending absolute
 * normal Z (so vertical planes come first), and the edge loads. Multiply intersecting edge
 * connections are logged and shown in a window, but processing continues. With two or more planes,
 * it wraps each plane's elements in ElementResult3D and handles them in descending order of
 * largest absolute edge normal force, running every calculated load combination for each one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrefabPrint.Services.Reactions;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Domain.Models.Dimension.FEMResult;
using Domain.Services.Element;
using Domain.UnitOfWork;
using PrefabPrint.Services.Element.Validation;

namespace PrefabPrint.Converters.FEMDesignResults.FixEquilibrium
{
    public class FixEquilibriumBetweenElements
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly EdgeConnectionResultSelector edgeConnectionResultSelector;

        public FixEquilibriumBetweenElements(IUnitOfWork unitOfWork, IElementJoinedMarkService elementJoinedMarkService, EdgeConnectionResultSelector edgeConnectionResultSelector)
        {
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.edgeConnectionResultSelector = edgeConnectionResultSelector;
        }
        
        public void Fix()
        {
            if (!unitOfWork.FEMResultRepository.GetAll().Any())
                return;
            
            var coverMarks = elementJoinedMarkService.GetFEMShellElements().ToList();

            var planes = coverMarks.GetUniquePlanes().OrderBy(x => Math.Abs(x.NormalVector3D.Z)).ToList();
            var edges = edgeConnectionResultSelector.GetElementsLoads(coverMarks);
            var validation = new EdgeConnectionIntersectionValidation(edges);
            
            if(validation.GetMultipleIntersectingEdgeConnections().Any())
            {
                validation.LogEdgeConnectionErrors();
                validation.WindowErrorMessage();
            }
            
            // This check comes after the validation, so errors are still reported when there is
            // only one plane.
            if(planes.Count() < 2)
                return;
            
            foreach (var plane in planes)
            {
                var loadsOnPlane = edges.GetOnPlane(plane).ToList();
                var elementsOnPlane = coverMarks.GetOnPlane(plane, 7).
                                                 Select(element => new ElementResult3D(element, loadsOnPlane)).
                                                 OrderByDescending(x => x.GetMaximumAbsoluteEdgeNormalForceResultant());
                
                foreach (var element in elementsOnPlane)
                {
                    // Load combinations are re-read from the repository for each element.
                    var loadCombinations = unitOfWork.LoadCombinationRepository.GetAllCalculatedInFemDesign();
                    
                    foreach (var loadCombination in loadCombinations)
                        FixEquilibriumInLoadCombination(element, loadsOnPlane, loadCombination.Guid);
                }
            }
        }

        /// <summary>
        /// Only loads whose box intersects this element are passed on, and each edge applies its
        /// own fix for the one combination.
        /// </summary>
        private static void FixEquilibriumInLoadCombination(ElementResult3D element, IEnumerable<DimensionResult3D> loads, Guid loadCombinationGuid)
        {
            var intersectingLoads = loads.GetIntersectingBox3D(element.GetElement()).ToList();
            var elementEdges = element.GetEdgeResults();

            foreach (var edge in elementEdges)
                edge.FixEquilibriumBetweenElements(intersectingLoads, loadCombinationGuid);
        }
    }
}
