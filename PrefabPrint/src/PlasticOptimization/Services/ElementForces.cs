/*
 * Sums the edge line loads on one FEM shell element into a single force and moment for each load
 * combination. Initialize caches the shell elements by Guid and must run before GetLoad. For each
 * load combination calculated in FEM-Design, GetLoad then gathers that combination's line loads
 * from the element's edge results and passes them to GetForces to be summed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using Domain.UnitOfWork;
using PrefabPrint.Converters.FEMDesignResults.FixEquilibrium;
using PrefabPrint.Services.Reactions;
using Common.Geometry;

namespace PrefabPrint.PlasticOptimization.Services
{
    public class ElementForces
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly EdgeConnectionResultSelector edgeConnectionResultSelector;

        /// <summary>
        /// Filled by Initialize and null until then, so GetLoad depends on that call having run
        /// first.
        /// </summary>
        private Dictionary<Guid, IElementDefinition<ICoverMark>> elements;

        public ElementForces(IUnitOfWork unitOfWork, IElementJoinedMarkService elementJoinedMarkService, EdgeConnectionResultSelector edgeConnectionResultSelector)
        {
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.edgeConnectionResultSelector = edgeConnectionResultSelector;
        }

        public void Initialize()
        {
            // ToDictionary throws if two shell elements share the same Guid.
            elements = elementJoinedMarkService.GetFEMShellElements().ToDictionary(x => x.Element.Guid, x => x);
        }
        
        /// <summary>
        /// Returns one entry per calculated load combination, keyed by the combination's Guid; an
        /// element Guid that Initialize did not cache throws KeyNotFoundException at the lookup
        /// below.
        /// </summary>
        public Dictionary<Guid, Forces3D> GetLoad(Guid elementGuid)
        {
            Dictionary<Guid, Forces3D> result = new Dictionary<Guid, Forces3D>();
            IElementDefinition<ICoverMark> element = elements[elementGuid];
            foreach (ILoadCombination loadCombination in unitOfWork.LoadCombinationRepository.GetAllCalculatedInFemDesign())
            {
                
                // Rebuilt for each combination so that loads from one combination never add to
                // another's total.
                List<ILineLoad3D> allLineLoads = new List<ILineLoad3D>();
                foreach (DimensionResult3D edgeLoad in edgeConnectionResultSelector.GetElementLoads(element))
                {
                    allLineLoads.AddRange(edgeLoad.GetAllForce(loadCombination.Guid));
                }
                
                result.Add(loadCombination.Guid, GetForces(allLineLoads));
            }
            
            
            return result;
        }

        /// <summary>
        /// Moments are taken about the origin so that every load shares one reference point; an
        /// empty sequence gives default Point3D totals.
        /// </summary>
        private static Forces3D GetForces(IEnumerable<ILineLoad3D> loads)
        {
            Point3D totalForce = new Point3D();
            Point3D totalMoment = new Point3D();
            foreach (ILineLoad3D load in loads)
            {
                totalForce.Add(load.GetResultantVector());
                totalMoment.Add(load.GetMomentAroundPoint(new Point3D()));
            }

            return new Forces3D(totalForce, totalMoment);
        }

      


    }

}
