/*
 * Builds the data for a project tree browser: a root label from the project's name and number, the
 * element types in the project, and per-storey groups of elements by type. GetProjectRootData sets
 * the label and, only when the project has elements, calls CreateStoreyData. CreateStoreyData
 * makes one entry per storey, then passes each element group in a fixed order to AddElementData.
 * AddElementData finds or creates the category for the mark type in the element's storey and
 * appends the element with a running id. That id is shared by ref across all groups.
 */
using Domain.Language.EyeshotPage;
using Domain.Services.Element;
using Domain.UnitOfWork;
using PribeDex.Eyeshot_src.Element;
using PribeDex.Eyeshot_src.TreeBrowserData;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PribeDex.Eyeshot_src.Helpers
{
    public class EyeshotProjectData
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly EyeshotPageLanguage eyeshotPageLanguage;

        public EyeshotProjectData(IUnitOfWork unitOfWork, IElementJoinedMarkService elementJoinedMarkService, EyeshotPageLanguage eyeshotPageLanguage)
        {
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.eyeshotPageLanguage = eyeshotPageLanguage;
        }

        public ProjectRootData GetProjectRootData()
        {
            ProjectRootData projectRootData = new ProjectRootData
                {
                    Project = string.Empty
                };

            // When both name and number are null or empty, the label is the missing-name text.
            // Otherwise the non-empty parts are joined with no separator, so name "A" and number
            // "12" give "A12".
            if (string.IsNullOrEmpty(unitOfWork.DefaultProjectInformationRepository.GetProjectName()) && string.IsNullOrEmpty(unitOfWork.DefaultProjectInformationRepository.GetProjectNumber()))
            {
                projectRootData.Project = eyeshotPageLanguage.MissingProjectName;
            }
            else
            {
                if (unitOfWork.DefaultProjectInformationRepository.GetProjectName() != string.Empty)
                {
                    projectRootData.Project += unitOfWork.DefaultProjectInformationRepository.GetProjectName();
                }
                if (unitOfWork.DefaultProjectInformationRepository.GetProjectNumber() != string.Empty)
                {
                    projectRootData.Project += unitOfWork.DefaultProjectInformationRepository.GetProjectNumber();
                }
            }
            // With no elements, the result returns early and ElementTypes and Storeys are never
            // assigned.
            if (!elementJoinedMarkService.GetAllElements().Any())
            {
                return projectRootData;
            }
            projectRootData.ElementTypes = elementJoinedMarkService.GetElementTypesInProject().ToList();
            projectRootData.Storeys = CreateStoreyData();
            return projectRootData;
        }

        /// <summary>
        /// Tree data should be added to the tree browser in this order, in order for parent nodes to be added before child nodes.
        /// The id of an item has to differ from the remaining ids in the tree browser.
        /// </summary>
        private List<StoreyData> CreateStoreyData()
        {
            List<StoreyData> storeyData = unitOfWork.StoreyRepository.GetAll().Select(sto => new StoreyData
            {
                Storey = sto.Name,
                StoreyGuid = sto.Guid,
                ElementCategories = new List<ElementCategoryData>()
            }).ToList();
            // The id starts at 1 and is passed by ref so numbering carries on across all six
            // groups. For example, three bar elements get ids 1 to 3 and the first cover element
            // gets 4.
            int id = 1;
            foreach (var elementDefinition in elementJoinedMarkService.GetAllBarElements())
                AddElementData(elementDefinition, storeyData, ref id);
            foreach (var elementDefinition in elementJoinedMarkService.GetCoverElements())
                AddElementData(elementDefinition, storeyData, ref id);
            foreach (var elementDefinition in elementJoinedMarkService.GetFictitiousShellElements())
                AddElementData(elementDefinition, storeyData, ref id);
            foreach (var elementDefinition in elementJoinedMarkService.GetPanelElements())
                AddElementData(elementDefinition, storeyData, ref id);
            foreach (var elementDefinition in elementJoinedMarkService.GetPlateElements())
                AddElementData(elementDefinition, storeyData, ref id);
            foreach (var elementDefinition in elementJoinedMarkService.GetWallElements())
                AddElementData(elementDefinition, storeyData, ref id);
            return storeyData;
        }

        private static void AddElementData(IElementDefinition<Domain.Models.Dimension.Mark.IElementMark> elementDefinition, IEnumerable<StoreyData> storeyData, ref int id)
        {
            ElementCategoryData elementCategoryData = new ElementCategoryData();
            // First throws if no storey from the repository has the element's storey guid, so
            // every element must belong to a listed storey.
            StoreyData currentStorey = storeyData.First(s => s.StoreyGuid == elementDefinition.Element.Storey);
            bool hasEle = false;
            // This reuses the storey's existing category for this mark type. This method adds at
            // most one category per type per storey, so at most one match is found.
            foreach (var ele in currentStorey.ElementCategories.Where(e => e.ElementType == elementDefinition.Mark.Type))
            {
                elementCategoryData = ele;
                hasEle = true;
            }
            // A new category is added to the storey at once, so later elements of the same type in
            // that storey join it.
            if (!hasEle)
            {
                elementCategoryData.ElementType = elementDefinition.Mark.Type;
                elementCategoryData.Elements = new List<ElementData>();
                currentStorey.ElementCategories.Add(elementCategoryData);
            }

            ElementData elementData = new ElementData
            {
                ElementGuid = elementDefinition.Element.Guid,
                ElementMarkGuid = elementDefinition.Mark.Guid,
                ElementMark = elementDefinition.Mark.Name,
                ElementId = id,
                ElementName = elementDefinition.Element.Name,
                ElementType = elementDefinition.Mark.Type
            };
            elementCategoryData.Elements.Add(elementData);
            // The increment comes after the add, so each element gets its own id and the next call
            // continues from the following number.
            id++;
        }
    }
}
