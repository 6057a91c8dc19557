/*
 * Turns the loads stored for an element into the loads of one load combination, then sums them
 * into a resultant force and moment. LineLoads and PointLoads keep only loads whose load case
 * belongs to the combination and return scaled deep copies. The GetXAssignedToElement methods
 * gather cover loads and ordinary loads from the unit of work and pass them through those filters.
 * Both GetForcesOnElement overloads build on the filtered loads, and the second rotates each copy
 * by a quaternion first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.FileManagement;
using Common.Geometry;
using Common.Interfaces.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Common.Interfaces.Forces;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.LoadCombination.LoadCase;
using Domain.Services.Loads;
using Domain.UnitOfWork;

namespace PrefabPrint.Services.Loads.LoadCombination
{
    public class LoadsInLoadCombinations : ILoadsInLoadCombinations
    {
        private readonly IUnitOfWork unitOfWork;

        public LoadsInLoadCombinations(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public IEnumerable<ILineLoad3D> LineLoads(IEnumerable<ILineLoad3D> lineLoads, Guid loadCombinationGuid)
        {
            var loads1 = new List<ILineLoad3D>();
            var cover = lineLoads.ToList();

            // A load is kept when any load case of the combination matches its LoadCaseGuid, so a
            // combination with no load cases yields only the loads added by the second loop.
            foreach (var load in cover.Where(x => GetLoadCombinationLoadCases(loadCombinationGuid).Any(loadCombinationLoadCase => loadCombinationLoadCase.LoadCase == x.LoadCaseGuid)))
            {
                // If the combination lists the same load case more than once, only the first
                // entry's coefficient is used.
                var coefficient = GetLoadCombinationLoadCases(loadCombinationGuid).First(x => x.LoadCase == load.LoadCaseGuid).Coefficient;

                // Both ends are scaled on the copy by the same coefficient; for example,
                // coefficient 1.35 on StartValue 2 and EndValue 4 gives 2.7 and 5.4.
                var lineLoad = load.DeepCopy();
                lineLoad.StartValue *= coefficient;
                lineLoad.EndValue *= coefficient;
                loads1.Add(lineLoad);
            }


            // Loads whose LoadCaseGuid equals the combination's own guid are also returned, copied
            // with no coefficient applied.
            foreach (var load in cover.Where(x => loadCombinationGuid == x.LoadCaseGuid))
            {
                var pointLoad = load.DeepCopy();

                loads1.Add(pointLoad);
            }

            return loads1;
        }

        public IEnumerable<IPointLoad> PointLoads(IEnumerable<IPointLoad> loads, Guid loadCombinationGuid)
        {
            var loads1 = new List<IPointLoad>();

            // Only point loads whose load case is listed in the combination are returned, with
            // Value multiplied by the first matching coefficient; for example, 10 with 1.5 gives
            // 15.
            foreach (var load in loads.Where(x => GetLoadCombinationLoadCases(loadCombinationGuid).Any(loadCombinationLoadCase => loadCombinationLoadCase.LoadCase == x.LoadCaseGuid)))
            {
                var coefficient = GetLoadCombinationLoadCases(loadCombinationGuid).First(x => x.LoadCase == load.LoadCaseGuid).Coefficient;
                var mainLoad = load.DeepCopy();
                mainLoad.Value *= coefficient;

                loads1.Add(mainLoad);
            }

            return loads1;
        }

        public IEnumerable<ILineLoad3D> GetLineLoadsAssignedToElement(Guid elementGuid, Guid loadCombinationGuid)
        {
            // Cover line loads come first, followed by ordinary line loads for the same element,
            // and both go through the same filtering and scaling.
            var loads = new List<ILineLoad3D>(unitOfWork.CoverLineLoadRepository.GetLoadsAssignedToElement(elementGuid));
            loads.AddRange(unitOfWork.LineLoadRepository.GetLoadsAssignedToElement(elementGuid));

            return LineLoads(loads, loadCombinationGuid);
        }

        public IEnumerable<IPointLoad> GetPointLoadsAssignedToElement(Guid elementGuid, Guid loadCombinationGuid)
        {
            var loads = new List<IPointLoad>(unitOfWork.CoverPointLoadRepository.GetLoadsAssignedToElement(elementGuid));
            loads.AddRange(unitOfWork.PointLoadRepository.GetLoadsAssignedToElement(elementGuid));

            return PointLoads(loads, loadCombinationGuid);
        }

        /// <summary>
        /// Only force-type loads add to the resultant force, while every load, whether force or
        /// moment type, adds its moment about pointToTakeMomentAround.
        /// </summary>
        public Forces3D GetForcesOnElement(Guid elementGuid, Guid loadCombinationGuid, Point3D pointToTakeMomentAround)
        {
            var forces = new Point3D();
            var moment = new Point3D();

            var loads = GetLineLoadsAssignedToElement(elementGuid, loadCombinationGuid).ToList();

            foreach (var load in loads)
            {
                if (load.LoadType == LoadType.Force)
                {
                    forces.Add(load.GetResultantVector());
                }

                moment.Add(load.GetMomentAroundPoint(pointToTakeMomentAround));
            }

            var pointLoads = GetPointLoadsAssignedToElement(elementGuid, loadCombinationGuid).ToList();

            foreach (var load in pointLoads)
            {
                if (load.LoadType == LoadType.Force)
                {
                    // A point load's force is its direction, taken on a copy, scaled by its Value,
                    // which has already been multiplied by the combination coefficient.
                    forces.Add((load.Direction).DeepCopy().Scale(load.Value));
                }

                moment.Add(load.GetMomentAroundPoint(pointToTakeMomentAround));
            }

            return new Forces3D(forces, moment);
        }

        /// <summary>
        /// Works like the overload above, except each load is copied and rotated by quaternion
        /// first, so resultants and moments are in the rotated orientation while
        /// pointToTakeMomentAround is used as given.
        /// </summary>
        public Forces3D GetForcesOnElement(Guid elementGuid, Guid loadCombinationGuid, Point3D pointToTakeMomentAround, Quaternion quaternion)
        {
            var forces = new Point3D();
            var moment = new Point3D();

            var loads = GetLineLoadsAssignedToElement(elementGuid, loadCombinationGuid);

            foreach (var load in loads)
            {
                var loadTemp = load.DeepCopy().Rotate(quaternion);

                if (load.LoadType == LoadType.Force)
                {
                    forces.Add(loadTemp.GetResultantVector());
                }

                moment.Add(loadTemp.GetMomentAroundPoint(pointToTakeMomentAround));
            }

            var pointLoads = GetPointLoadsAssignedToElement(elementGuid, loadCombinationGuid);

            foreach (var load in pointLoads)
            {
                var loadTemp = load.DeepCopy().Rotate(quaternion);

                // LoadType comes from the original load, and the magnitude comes from load.Value,
                // while the direction comes from the rotated copy.
                if (load.LoadType == LoadType.Force)
                {
                    forces.Add(loadTemp.Direction.DeepCopy().Scale(load.Value));
                }

                moment.Add(loadTemp.GetMomentAroundPoint(pointToTakeMomentAround));
            }

            return new Forces3D(forces, moment);
        }

        private IEnumerable<ILoadCombinationLoadCase> GetLoadCombinationLoadCases(Guid loadCombinationGuid)
        {
            // The repository is queried again on each call, and the filters above call this once
            // per load.
            var loadCases = unitOfWork.LoadCombinationLoadCaseRepository.GetAllLoadCasesInLoadCombination(loadCombinationGuid);
            return loadCases;
        }
    }
}
