/*
 * Computes the total force and the moment about the origin for one load case, once for line loads
 * and once for point loads. Each service reads the regular and cover load repositories through the
 * shared unit of work. It drops loads whose assigned element is found in the cover repository,
 * wraps the rest in a new load repository and asks that repository for the load case totals.
 */
using System;
using System.Linq;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.UnitOfWork;
using PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.Loads;

namespace PrefabPrint.Services.Loads.LoadCombination
{
    public class LineLoadCaseService 
    {
        private readonly IUnitOfWork unitOfWork;

        public LineLoadCaseService(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public Forces3D GetLoadCaseForces(Guid loadCaseGuid)
        {
            var lineLoads = unitOfWork.LineLoadRepository.GetAll().ToList();
            lineLoads.AddRange(unitOfWork.CoverLineLoadRepository.GetAll().ToList());
            // Only loads for which CoverRepository.Get returns null for their assigned element
            // guid are kept. A load sitting on a cover element is therefore left out of the
            // totals, whichever repository it came from.
            var lineLoadRepo = new LineLoadRepository( 
                lineLoads.Where(lineLoad => unitOfWork.CoverRepository.Get(lineLoad.AssignedToElementGuid) == null).ToList());

            return new Forces3D(lineLoadRepo.GetLoadCaseForce(loadCaseGuid), 
                lineLoadRepo.GetLoadCaseMomentAroundOrigo(loadCaseGuid));
        }
    }

    public class PointLoadCaseService 
    {
        private readonly IUnitOfWork unitOfWork;
        
        public PointLoadCaseService(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public Forces3D GetLoadCaseForces(Guid loadCaseGuid)
        {
            var pointLoads = unitOfWork.PointLoadRepository.GetAll().ToList();
            pointLoads.AddRange(unitOfWork.CoverPointLoadRepository.GetAll().ToList());
            var pointLoadRepo = new PointLoadRepository( 
                pointLoads.Where(lineLoad => unitOfWork.CoverRepository.Get(lineLoad.AssignedToElementGuid) == null).ToList());
            
            return new Forces3D(pointLoadRepo.GetLoadCaseForce(loadCaseGuid), 
                pointLoadRepo.GetLoadCaseMomentAroundOrigo(loadCaseGuid));
        }
    }
}
