/*
 * Assigns stored point loads to elements and discards those that cannot be placed on a single
 * element. Each unassigned load is tested against every element, and the test itself writes the
 * matching element guid onto the load. Loads that land on more than one element, with at least one
 * of them not a cover, are removed and reported in the log and a message dialog. Afterwards the
 * repository's remaining unassigned loads are removed and its lookup is refreshed.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Common.ExtensionMethods;
using Common.InversionOfControl.Base;
using Domain.Services.Element;
using Domain.UnitOfWork;

namespace PrefabPrint.Services.Loads.Assign
{
    public class AssignPointLoads
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementJoinedMarkService elementJoinedMarkService;

        public AssignPointLoads(IUnitOfWork unitOfWork,
            IElementJoinedMarkService elementJoinedMarkService)
        {
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
        }

        public void Assign()
        {
            var stopWatch = Stopwatch.StartNew();

            // Materialised once, so each load is tested against the same list instead of
            // re-enumerating the service per load.
            var elementDefinitions = elementJoinedMarkService.GetAllElements().ToList();

            var loadsOnMultipleElements = new System.Collections.Generic.List<Domain.Models.Dimension.Loads.PointLoad.IPointLoad>();
            // ToList copies the references into a list, so removing loads from the repository
            // inside the loop does not change the list being walked.
            var pointLoads = unitOfWork.PointLoadRepository.GetAllLoadsNotAssignedToElement().ToList();
            for (var i = 0; i < pointLoads.Count; i++)
            {
                var pointLoad = pointLoads[i];
                if (!IsLoadOnMultipleElements(pointLoad, elementDefinitions)) 
                    continue;
                
                loadsOnMultipleElements.Add(pointLoad);
                unitOfWork.PointLoadRepository.Remove(pointLoad);
            }

            stopWatch.Stop();
            IoC.Logger.Info($"Point loads assign time {stopWatch.ElapsedMilliseconds} milliseconds");

            if (loadsOnMultipleElements.Any())
            {
                IoC.Logger.Error("The following point loads could not be assigned to elements:\r\n" + loadsOnMultipleElements.GetStringMessage());
                OnMultipleElementsErrorMessage();
            }

            // Queried again after the loop, so it sees the element guids that
            // IsLoadOnMultipleElements wrote onto each load.
            unitOfWork.PointLoadRepository.RemoveRange(unitOfWork.PointLoadRepository.GetAllLoadsNotAssignedToElement());
            unitOfWork.PointLoadRepository.RefreshPerformanceDictionary();
        }

        /// <summary>
        /// Returns true as soon as a second matching element has been seen and at least one match
        /// so far is not a cover. Every match overwrites AssignedToElementGuid, so the load keeps
        /// the last element checked. Example: two cover matches give n = 2 with the flag still
        /// false, so the result is false and the second cover's guid stays. A cover followed by a
        /// non-cover returns true at the second element. A single match of any type returns false.
        /// </summary>
        private static bool IsLoadOnMultipleElements(Domain.Models.Dimension.Loads.PointLoad.IPointLoad load, System.Collections.Generic.IEnumerable<IElementDefinition<Domain.Models.Dimension.Mark.IElementMark>> elements)
        {
            var n = 0;
            var moreThanCover = false;
            foreach (var elementDefinition in elements)
            {
                if (!elementDefinition.IsPointOnElement(load.Placement))
                    continue;

                load.AssignedToElementGuid = elementDefinition.Element.Guid;

                if (elementDefinition.Mark.Type != Domain.DataTransferObject.Enums.ElementType.Cover)
                {
                    moreThanCover = true;
                }
                n++;

                if (1 < n && moreThanCover)
                    return true;
            }

            return false;

        }

        private void OnMultipleElementsErrorMessage()
        {
            var language = new Domain.Language.LoadErrors.LoadErrorsLanguage();

            var messageBoxDialogViewModel = new Common.ViewModels.Dialogs.MessageLogBox.MessageLogBoxDialogViewModel
            {
                Title = language.PointLoadError,
                Icon = Common.Enum.InformationTypeEnum.Error
            };

            messageBoxDialogViewModel.MessageStringBuilder
                .Append(language.PointLoadOnMultipleElements);

            IoC.UI.ShowMessageLogThreadSafe(messageBoxDialogViewModel);
        }
    }
}
