/*
 * Turns the current element selection into the text, tri-state flags and visibility switches that
 * a general-information property panel binds to, and writes the user's flag edits back onto the
 * selected elements. SelectionChanged is the entry point: it summarises names and types and caches
 * the FEM-marked elements in stabilizingElements. The two commands later read that cached list and
 * the selection held by ElementHandler. The panel's expanded state is read from
 * PrefabSettingsRepository at construction and saved back on every change. SelectionChanged must
 * run before either command, since both commands walk stabilizingElements.
 */
using PribeDex.Eyeshot_src.Selection;
using Common.ViewModels.Base;
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.ElementDefinition;
using System.Text;
using System;
using Domain.Services.Element;
using Domain.Models.Dimension.Mark.Covers;
using PribeDex.Eyeshot_src.ViewModels.TreeBrowser;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.UnitOfWork;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using System.Windows.Input;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.Models.Dimension.Mark;

namespace PribeDex.Eyeshot_src.ViewModels.Properties
{
	public class GeneralInformationPropertiesViewModel : BaseViewModel
    {
        private readonly ElementHandler elementHandler;
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private bool generalInformationIsExpanded;
        /// <summary>
        /// Holds the elements of the last selection whose mark is an FEM mark; it stays null until
        /// SelectionChanged has run.
        /// </summary>
        private List<IElement> stabilizingElements;
        private List<IElement> selectedElements;

        public GeneralInformationPropertiesViewModel(ElementHandler elementHandler, IUnitOfWork unitOfWork, IElementJoinedMarkService elementJoinedMarkService)
        {
            this.elementHandler = elementHandler;
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
            // Going through the property setter means the value is also written straight back to
            // PrefabSettingsRepository, because the field starts false and any stored true is a
            // change.
            GeneralInformationIsExpanded = unitOfWork.PrefabSettingsRepository.GetIsGeneralInformationExpandedEyeshot();
		}

        public bool GeneralInformationIsExpanded
        {
            get => generalInformationIsExpanded;
            set
            {
                if (generalInformationIsExpanded == value)
                {
                    return;
                }
                generalInformationIsExpanded = value;
                OnPropertyChanged(nameof(GeneralInformationIsExpanded));
                // Persisting in the setter keeps the stored state in step with every toggle, so
                // the next instance opens the panel the same way.
                unitOfWork.PrefabSettingsRepository.SetIsGeneralInformationExpandedEyeshot(generalInformationIsExpanded);
            }
        }

        private bool generalInformationIsVisible;
        public bool GeneralInformationIsVisible
        {
            get => generalInformationIsVisible;
            set
            {
                if (generalInformationIsVisible == value)
                {
                    return;
                }
                generalInformationIsVisible = value;
                OnPropertyChanged(nameof(GeneralInformationIsVisible));
            }
        }

        private string elementNames;
        public string ElementNames
        {
            get => elementNames;
            set
            {
                if (string.Equals(elementNames, value))
                {
                    return;
                }
                elementNames = value;
                OnPropertyChanged(nameof(ElementNames));
            }
        }

        private string elementNamesToolTip;
        public string ElementNamesToolTip
        {
            get => elementNamesToolTip;
            set
            {
                if (string.Equals(elementNamesToolTip, value))
                {
                    return;
                }
                elementNamesToolTip = value;
                OnPropertyChanged(nameof(ElementNamesToolTip));
            }
        }

        private IEnumerable<ElementType> elementTypes;
        public IEnumerable<ElementType> ElementTypes
        {
            get => elementTypes;
            set
            {
                // This is reference equality on the enumerable, so each SelectionChanged, which
                // builds a new Distinct query, always raises a change.
                if (Equals(ElementTypes, value))
                {
                    return;
                }
                elementTypes = value;
                OnPropertyChanged(nameof(ElementTypes));
            }
        }

        private bool isStabilizingElementVisible;
        public bool IsStabilizingElementVisible
        {
            get => isStabilizingElementVisible;
            set
            {
                if (isStabilizingElementVisible == value)
                {
                    return;
                }

                isStabilizingElementVisible = value;
                OnPropertyChanged(nameof(IsStabilizingElementVisible));
            }
        }

        private bool? isStabilizingElement;
        public bool? IsStabilizingElement
        {
            get => isStabilizingElement;
            set
            {
                if (IsStabilizingElement == value)
                {
                    return;
                }

                isStabilizingElement = value;
                // The command getter builds a new instance on each read, so announcing it here
                // makes bindings fetch a fresh command alongside the new flag value.
                OnPropertyChanged(nameof(IsStabilizingElementChangedCommand));
                OnPropertyChanged(nameof(IsStabilizingElement));
            }
        }

        private bool isPrintShellElementPlaneVisible;
        public bool IsPrintShellElementPlaneVisible
        {
            get => isPrintShellElementPlaneVisible;
            set
            {
                if (isPrintShellElementPlaneVisible == value)
                {
                    return;
                }

                isPrintShellElementPlaneVisible = value;
                OnPropertyChanged(nameof(IsPrintShellElementPlaneVisible));
            }
        }

        private bool? printShellElementPlane;
        public bool? PrintShellElementPlane
        {
            get => printShellElementPlane;
            set
            {
                if (PrintShellElementPlane == value)
                {
                    return;
                }

                printShellElementPlane = value;
                OnPropertyChanged(nameof(PrintShellElementPlaneChangedCommand));
                OnPropertyChanged(nameof(PrintShellElementPlane));
            }
        }

        /// <summary>
        /// Each read returns a new RelayCommand wrapping the handler; the handler itself reads
        /// IsStabilizingElement at run time.
        /// </summary>
        public ICommand IsStabilizingElementChangedCommand => new RelayCommand(IsStabilizingElementChanged);

        public ICommand PrintShellElementPlaneChangedCommand => new RelayCommand(PrintElementPlaneChanged);

        private void PrintElementPlaneChanged()
        {
            // A null value is the mixed state, which mixes true and false across the selection, so
            // there is no single value to apply and nothing is changed.
            if (PrintShellElementPlane == null)
            {
                return;
            }

            bool printShellElementPlane = (bool)PrintShellElementPlane;
            // Planes come only from the stabilizing (FEM) elements; without any plane no shell
            // elements can be found and the method stops.
            List<Plane> planes = stabilizingElements.GetUniquePlanes().ToList();
            if (!planes.Any())
            {
                return;
            }
            
            List<IElementDefinition<ICoverMark>> coverElements = new List<IElementDefinition<ICoverMark>>();
            foreach (Plane plane in planes)
            {
                // A shell element lying on several of the planes is added once per plane, so the
                // list may hold repeats.
                coverElements.AddRange(elementJoinedMarkService.GetFEMShellElements().Where(x => x.IsOnPlane(plane)));
            }

            List<ElementDataVM> selectionData = elementHandler.GetSelectionData();
            List<int> selectionId = elementHandler.GetSelection();
            // Maps the selected row ids to element Guids through the selection data rows, so that
            // only selected beams, columns and fictitious bars are affected.
            List<Guid> elementGuidSelection = selectionData.Where(vm => selectionId.Contains(vm.Id)).Select(vm => vm.ElementGuid).ToList();
            List<IElementDefinition<IBarMark>> beamColumnElements = elementJoinedMarkService.GetBeamColumnElements().Where(elementDefinition => elementGuidSelection.Contains(elementDefinition.Element.Guid)).ToList();
            List<IElementDefinition<IFictitiousBarMark>> fictitiousElements = elementJoinedMarkService.GetFictitiousBarElements().Where(elementDefinition => elementGuidSelection.Contains(elementDefinition.Element.Guid)).ToList();

            List<IElementDefinition<IElementMark>> allShellElements = new List<IElementDefinition<IElementMark>>();
            allShellElements.AddRange(coverElements);
            allShellElements.AddRange(beamColumnElements);
            allShellElements.AddRange(fictitiousElements);

            // Sets the printed flag on every gathered element, then selects exactly those elements
            // by Guid, so the selection grows to include the coplanar shells.
            allShellElements.ForEach(x => x.Element.IsElementPrinted = printShellElementPlane);
            elementHandler.Select(allShellElements.Select(x => x.Element.Guid));
        }
        public void SelectionChanged(IReadOnlyCollection<IElementDefinition<IElementMark>> elementSelection)
        {
            ElementNames = GetElementNames(elementSelection);
            ElementNamesToolTip = GetElementNamesToolTip(elementSelection);
            // Distinct is lazy, so ElementTypes and the later Any call enumerate elementSelection
            // again when read.
            ElementTypes = elementSelection.Select(x => x.Mark.Type).Distinct();
            GeneralInformationIsVisible = !string.IsNullOrEmpty(ElementNames) || ElementTypes.Any();

            stabilizingElements = elementSelection.Where(x => x.Mark.IsFEMMark()).Select(x=>x.Element).ToList();
            HashSet<bool?> hashStabilizingElements = new HashSet<bool?>();
            foreach (IElement stabilizingElement in stabilizingElements)
            {
                hashStabilizingElements.Add(stabilizingElement.IsStabilizingElement);
            }
            // A set holding exactly true and false gives null, the mixed state; one value gives
            // that value, and an empty set gives null through FirstOrDefault.
            IsStabilizingElement = hashStabilizingElements.Count == 2 ? null : hashStabilizingElements.FirstOrDefault();

            HashSet<bool?> hashPrintElementPlane = new HashSet<bool?>();
            foreach (var selectedElement in elementSelection)
            {
                hashPrintElementPlane.Add(selectedElement.Element.IsElementPrinted);
            }
            // Unlike the stabilizing flag, this summary covers every selected element, not only
            // FEM-marked ones.
            PrintShellElementPlane = hashPrintElementPlane.Count == 2 ? null : hashPrintElementPlane.FirstOrDefault();

            IsStabilizingElementVisible = stabilizingElements.Count != 0;
            // The print option is shown when any selected element is an FEM shell or has type
            // CONCRETE, HULTAPE or BASELEMENT.
            IsPrintShellElementPlaneVisible = elementSelection.Any(x =>
                x.Mark.IsFEMShell() || x.Mark.Type == ElementType.CONCRETE || x.Mark.Type == ElementType.HULTAPE ||
                x.Mark.Type == ElementType.BASELEMENT);
        }

        private static string GetElementNames(IReadOnlyCollection<IElementDefinition<IElementMark>> elements)
        {
            if (elements == null)
            {
                return null;
            }
            if (!elements.Any())
            {
                return null;
            }
            // With one element, or when the first of several names exceeds 19 characters, only the
            // first name is shown.
            if (elements.Count == 1 || 1 < elements.Count && elements.First().Element.Name.Length > 19)
            {
                string name = elements.First().Element.Name;
                // Names of 21 or more characters are cut to 18 plus "...", so a 25-character name
                // becomes 21 characters; a 20-character name is kept whole.
                if (name.Length >= 21)
                {
                    return name.Substring(0, 18) + "...";
                }
                return name;
            }

            StringBuilder stringBuilder = new StringBuilder();
            int numberOfCharacters = 0;
            foreach (IElementDefinition<IElementMark> element in elements)
            {
                string newName = element.Element.Name;
                // Each name costs its length plus 2 for the separator. For example, three
                // 8-character names give 10, 20 and then 30; 30 exceeds 21, so only two names are
                // kept.
                numberOfCharacters += newName.Length + 2;
                if (numberOfCharacters > 21)
                {
                    break;
                }
                stringBuilder.Append($"{newName}, ");
            }
            // The first name has at most 19 characters here, so it always fits and the builder is
            // never empty when the trailing ", " is cut off.
            string elementNames = stringBuilder.ToString().Substring(0, stringBuilder.ToString().Length - 2) ?? "";
            // The ellipsis is added only when the loop stopped early because the limit was passed.
            return numberOfCharacters > 21 ? elementNames + "..." : elementNames;
        }

        private static string GetElementNamesToolTip(IReadOnlyCollection<IElementDefinition<IElementMark>> elements)
        {
            if (elements?.FirstOrDefault() == null)
            {
                return null;
            }

            StringBuilder stringBuilder = new StringBuilder();
            int numberOfCharacters = 0;
            foreach (IElementDefinition<IElementMark> element in elements)
            {
                string newName = element.Element.Name;
                // Once the running count passes 100, a line break is inserted and the count
                // restarts with the current name, so each tooltip line holds about 100 characters.
                numberOfCharacters += newName.Length + 2;
                if (numberOfCharacters > 100)
                {
                    stringBuilder.AppendLine();
                    numberOfCharacters = newName.Length + 2;
                }
                stringBuilder.Append($"{newName}, ");
            }

            // Removes the final ", "; the null check above ensures at least one name was appended.
            return stringBuilder.ToString().Substring(0, stringBuilder.ToString().Length - 2);
        }

        private void IsStabilizingElementChanged()
        {
            // The mixed state carries no value to apply.
            if (IsStabilizingElement == null)
            {
                return;
            }

            bool isStabilizingElement = (bool) IsStabilizingElement;
            // Writes the chosen value to every FEM element cached by the last SelectionChanged.
            foreach (var stabilizingElement in stabilizingElements)
            {
                stabilizingElement.IsStabilizingElement = isStabilizingElement;
            }
        }
    }
}
