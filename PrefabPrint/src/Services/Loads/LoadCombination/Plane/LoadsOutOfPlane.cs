/*
 * For each FEM shell element, finds the load cases in which an ordinary point or line load acts
 * out of the element's plane, and can print the result as a table. GetShellLoadCasesOutOfPlane
 * rebuilds a stored list of element/load-case pairs by testing loads against each element's plane
 * normal through AnyOutOfPlaneForces. GetStringTable formats that stored list, so it reflects the
 * most recent call to GetShellLoadCasesOutOfPlane.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Common.Services;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.LoadCase;
using Domain.Services.Element;
using Domain.UnitOfWork;

namespace PrefabPrint.Services.Loads.LoadCombination.Plane
{
    public class LoadsOutOfPlane
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        /// <summary>
        /// This is null until GetShellLoadCasesOutOfPlane runs, and each run replaces it with the
        /// new list it returns.
        /// </summary>
        private List<ElementLoadCase> elementLoadCasesOutOfPlane;

        public LoadsOutOfPlane(IUnitOfWork unitOfWork, IElementJoinedMarkService elementJoinedMarkService)
        {
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
        }

        public List<ElementLoadCase> GetShellLoadCasesOutOfPlane()
        {
            elementLoadCasesOutOfPlane = new List<ElementLoadCase>();

            foreach (var femElement in elementJoinedMarkService.GetFEMShellElements())
            {
                var loadCasesWithOutOfPlaneForces = GetLoadCasesWithForcesOutOfPlane(femElement.Element);

                foreach (var loadCase in loadCasesWithOutOfPlaneForces)
                {
                elementLoadCasesOutOfPlane.Add(new ElementLoadCase {Element = femElement.Element, LoadCase = loadCase});
                }
            }

            return elementLoadCasesOutOfPlane;
        }

        /// <summary>
        /// Only loads from LineLoadRepository and PointLoadRepository are checked, not cover loads.
        /// Load cases come out in the order GetAll returns them.
        /// </summary>
        private IEnumerable<ILoadCase> GetLoadCasesWithForcesOutOfPlane(IElement element)
        {
            var pointLoads = unitOfWork.PointLoadRepository.GetLoadsAssignedToElement(element.Guid).ToList();
            var lineLoads = unitOfWork.LineLoadRepository.GetLoadsAssignedToElement(element.Guid).ToList();

            var normalVector = element.GetPlane().NormalVector3D;

            var loadCasesOutOfPlane = new List<ILoadCase>();

            foreach (var loadCase in unitOfWork.LoadCaseRepository.GetAll())
            {
                var loadOutOfPlaneFound = false;

                foreach (var load in lineLoads.Where(x => x.LoadCaseGuid == loadCase.Guid))
                {
                    if (AnyOutOfPlaneForces(normalVector, load.GetResultantVector(), load.LoadType))
                    {
                        loadCasesOutOfPlane.Add(loadCase);
                        loadOutOfPlaneFound = true;
                        break;
                    }
                }

                // A load case already flagged by a line load skips the point-load check, so no
                // load case is added twice.
                if (loadOutOfPlaneFound) continue;

                foreach (var load in pointLoads.Where(x => x.LoadCaseGuid == loadCase.Guid))
                {
                    if (AnyOutOfPlaneForces(normalVector, load.Direction.DeepCopy().Scale(load.Value), load.LoadType))
                    {
                        loadCasesOutOfPlane.Add(loadCase);
                        break;
                    }
                }
            }

            return loadCasesOutOfPlane;
        }

        public bool AnyOutOfPlaneForces(Point3D normalVector, Point3D force, LoadType loadType)
        {
            switch (loadType)
            {
                case LoadType.Force:
                    // A force counts as out of plane when its component along the normal exceeds
                    // 0.001 in absolute value; for example, normal (0,0,1) with force
                    // (0,0.5,0.002) gives 0.002, so the result is true.
                    return Math.Pow(10, -3) < Math.Abs(force.DotProduct(normalVector));
                case LoadType.Moment:
                    // A moment parallel to the normal gives, with a unit normal, |m·n| = |m| and a
                    // result of false. For example, m = (0,0,5) gives |5−5| = 0 (false), and m =
                    // (3,0,4) gives |4−5| = 1 (true).
                    return Math.Abs(Math.Abs(force.DotProduct(normalVector)) - force.GetLength()) > Math.Pow(10, -3);
                default:
                    throw new ArgumentOutOfRangeException(nameof(loadType), loadType, null);
            }
        }

        /// <summary>
        /// Call GetShellLoadCasesOutOfPlane first, otherwise the stored list is still null. Each
        /// stored pair becomes one row.
        /// </summary>
        public string GetStringTable()
        {
            var tableBuilder = new TableStringBuilder<ElementLoadCase>();
            tableBuilder.AddColumn("Element guid", elementLoadCase => elementLoadCase.Element.Guid.ToString());
            tableBuilder.AddColumn("Element name", elementLoadCase => elementLoadCase.Element.Name);
            tableBuilder.AddColumn("Load case guid", elementLoadCase => elementLoadCase.LoadCase.Guid.ToString());
            tableBuilder.AddColumn("Load case name", elementLoadCase => elementLoadCase.LoadCase.Name);
            return tableBuilder.CreateString(elementLoadCasesOutOfPlane);
        }

        public class ElementLoadCase
        {
            public IElement Element { get; set; }
            public ILoadCase LoadCase { get; set; }
        }
    }
}
