/*
 * Builds, for every element, the summed force and moment it carries in each load case, after first
 * warning about any loads placed on supports. GetLoadCaseForces drives the work: it calls
 * AssignedToSupport once, then loops over the elements. For each element it stores the element's
 * Guid in the shared currentElementGuid field, and GetForcesOnElement reads that field to choose
 * which loads to sum. Moments are taken about a single fixed point held in origo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Common.ViewModels.Dialogs.MessageLogBox;
using Domain.Language.PlasticOptimizationModeling;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.UnitOfWork;
using PrefabPrint.PlasticOptimization.Utilization.Forces;

namespace PrefabPrint.PlasticOptimization.Services.Loads
{
    public class ForceOnElementBuilder
    {
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// Supplies the titles and message texts for the support-load dialogs.
        /// </summary>
        private readonly PlasticOptimizationModelingLanguage plasticOptimizationModelingLanguage = new PlasticOptimizationModelingLanguage();
        /// <summary>
        /// A default-constructed point used as the one reference point for every moment, so that
        /// moments from different loads and elements can be added together.
        /// </summary>
        private readonly Point3D origo = new Point3D();

        public ForceOnElementBuilder(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }
        /// <summary>
        /// Shared state between GetLoadCaseForces and GetForcesOnElement, which takes no parameter
        /// and reads this field instead. It must be set before each call.
        /// </summary>
        private Guid currentElementGuid;
        public Dictionary<Guid, LoadCombinationForce3D> GetLoadCaseForces()
        {
            Dictionary<Guid, LoadCombinationForce3D> elementNodeForceList = new Dictionary<Guid, LoadCombinationForce3D>();
            // Runs before any summing. It only logs and shows dialogs, and it does not remove the
            // support loads or stop the build.
            AssignedToSupport();

            foreach (var element in unitOfWork.ElementRepository.GetAll())
            {
                currentElementGuid = element.Guid;
                // Dictionary.Add throws if the repository returns the same element Guid twice.
                elementNodeForceList.Add(currentElementGuid, GetForcesOnElement());
            }
            return elementNodeForceList;
        }

        private LoadCombinationForce3D GetForcesOnElement()
        {
            // Collects one LoadCaseForce3D for each load case in the repository. A load case with
            // no loads on this element still gets an entry, holding freshly constructed sums.
            LoadCombinationForce3D loadCombinationForce = new LoadCombinationForce3D(unitOfWork);
            var pointLoadList = unitOfWork.PointLoadRepository.GetLoadsAssignedToElement(currentElementGuid).ToList();
            // Cover point loads and ordinary point loads are merged, so both are summed the same
            // way.
            pointLoadList.AddRange(unitOfWork.CoverPointLoadRepository.GetLoadsAssignedToElement(currentElementGuid));
            var lineLoadList = unitOfWork.LineLoadRepository.GetLoadsAssignedToElement(currentElementGuid).ToList();
            lineLoadList.AddRange(unitOfWork.CoverLineLoadRepository.GetLoadsAssignedToElement(currentElementGuid));

            foreach (var loadCase in unitOfWork.LoadCaseRepository.GetAll())
            {
                Point3D sumForce = new Point3D();
                Point3D sumMoment = new Point3D();

                foreach (var lineLoad in lineLoadList.Where(x => x.LoadCaseGuid == loadCase.Guid))
                {
                    // Only force loads add to the resultant force, while every load, whatever
                    // its type, adds to the moment.
                    if (lineLoad.LoadType == Domain.DataTransferObject.Enums.LoadType.Force)
                    {
                        sumForce.Add(lineLoad.GetResultantVector());
                    }
                    sumMoment.Add(lineLoad.GetMomentAroundPoint(origo));
                }

                foreach (var pointLoad in pointLoadList.Where(x => x.LoadCaseGuid == loadCase.Guid))
                {
                    if (pointLoad.LoadType == Domain.DataTransferObject.Enums.LoadType.Force)
                    {
                        // The result is the direction scaled by the load value, applied to the
                        // copy from DeepCopy rather than to Direction itself. For example, a
                        // direction of (0,0,-1) with a value of 5 adds (0,0,-5).
                        sumForce.Add(pointLoad.Direction.DeepCopy().Scale(pointLoad.Value));
                    }
                    sumMoment.Add(pointLoad.GetMomentAroundPoint(origo));
                }
                loadCombinationForce.AddForce(new LoadCaseForce3D(new Domain.Models.Dimension.Loads.Forces3D(sumForce, sumMoment), loadCase.Guid));
            }
            return loadCombinationForce;
        }

        private void AssignedToSupport()
        {
            // Point and line support Guids are pooled, because loads are looked up by the Guid
            // they are assigned to.
            List<Guid> supportGuidList = unitOfWork.PointSupportRepository.GetAll().Select(x => x.Guid).ToList();
            supportGuidList.AddRange(unitOfWork.LineSupportRepository.GetAll().Select(x => x.Guid).ToList());
            List<IPointLoad> pointLoadList = new List<IPointLoad>();
            List<ILineLoad3D> lineLoadList = new List<ILineLoad3D>();
            foreach (var supportGuid in supportGuidList)
            {
                // Only the ordinary point and line load repositories are checked here; cover loads
                // are not.
                pointLoadList.AddRange(unitOfWork.PointLoadRepository.GetLoadsAssignedToElement(supportGuid));
                lineLoadList.AddRange(unitOfWork.LineLoadRepository.GetLoadsAssignedToElement(supportGuid));
            }

            if (pointLoadList.Any())
            {
                // First() cannot fail here because the list is known to be non-empty. It is used
                // only to call GetStringTable, which formats the whole list.
                IoC.Logger.Warn($"The following point loads is assigned to supports:\r\n{pointLoadList.First().GetStringTable(pointLoadList)}");
                MessageLogBoxDialogViewModel listBoxDialogViewModel = new MessageLogBoxDialogViewModel
                {
                    Icon = Common.Enum.InformationTypeEnum.Info,
                    Title = plasticOptimizationModelingLanguage.PointLoadsOnSupportTitle
                };
                listBoxDialogViewModel.MessageStringBuilder.Append(plasticOptimizationModelingLanguage.PointLoadAssignedToSupport);
                // The dialog is shown through a thread-safe call, so this method can run off the
                // UI thread.
                IoC.UI.ShowMessageLogThreadSafe(listBoxDialogViewModel);
            }

            if (lineLoadList.Any())
            {
                IoC.Logger.Warn($"The following line loads is assigned to supports:\r\n{lineLoadList.First().GetStringTable(lineLoadList)}");
                MessageLogBoxDialogViewModel listBoxDialogViewModel = new MessageLogBoxDialogViewModel
                {
                    Icon = Common.Enum.InformationTypeEnum.Info,
                    Title = plasticOptimizationModelingLanguage.LineLoadsOnSupportTitle
                };
                listBoxDialogViewModel.MessageStringBuilder.Append(plasticOptimizationModelingLanguage.LineLoadAssignedToSupport);
                IoC.UI.ShowMessageLogThreadSafe(listBoxDialogViewModel);
            }
        }
    }
}
