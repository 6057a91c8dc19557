/*
 * Summarises where the selected elements sit, as a storey height or range and a list of grid-line
 * names, each with a tooltip, for a location property panel. SelectionChanged recomputes both from
 * scratch through the storey and grid-line repositories and shows the panel only when either
 * summary has text. The expanded state is loaded from PrefabSettingsRepository at construction and
 * stored again whenever it changes.
 */
using Common.ViewModels.Base;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Axis;
using Domain.Models.Dimension.Mark;
using Domain.Services.Element;
using Domain.UnitOfWork;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Domain.DataTransferObject;
using Domain.Models.Dimension.Storey;
using PribeDex.Eyeshot_src.ViewModels.TreeBrowser;

namespace PribeDex.Eyeshot_src.ViewModels.Properties
{
	public class LocationPropertiesViewModel : BaseViewModel
	{
		private readonly IUnitOfWork unitOfWork;
        private bool locationIsExpanded;

		public LocationPropertiesViewModel(IUnitOfWork unitOfWork)
		{
			this.unitOfWork = unitOfWork;
            // Assigning through the setter also writes the value back to settings when it differs
            // from the false default.
            LocationIsExpanded = unitOfWork.PrefabSettingsRepository.GetIsLocationExpandedEyeshot();
		}

        private bool locationIsVisible;
        public bool LocationIsVisible
        {
            get => locationIsVisible;
            set
            {

                if (locationIsVisible == value)
                {
                    return;
                }

                locationIsVisible = value;
                OnPropertyChanged(nameof(LocationIsVisible));
            }
        }

        public bool LocationIsExpanded
        {
            get => locationIsExpanded;
            set
            {
                if (locationIsExpanded == value)
                {
                    return;
                }
                locationIsExpanded = value;
                OnPropertyChanged(nameof(LocationIsExpanded));
                unitOfWork.PrefabSettingsRepository.SetIsLocationExpandedEyeshot(locationIsExpanded);
            }
        }

		private string storeys;
		public string Storeys
		{
			get => storeys;
			set
			{
				if (string.Equals(storeys, value))
				{
					return;
				}
				storeys = value;
				OnPropertyChanged(nameof(Storeys));
			}
		}

		private string storeysToolTip;
		public string StoreysToolTip
		{
			get => storeysToolTip;
			set
			{
				if (string.Equals(storeysToolTip, value))
				{
					return;
				}
				storeysToolTip = value;
				OnPropertyChanged(nameof(StoreysToolTip));
			}
		}

		private string gridLines;
		public string GridLines
		{
			get => gridLines;
			set
			{
				if (string.Equals(gridLines, value))
				{
					return;
				}
				gridLines = value;
				OnPropertyChanged(nameof(GridLines));
			}
		}

        private string gridLinesToolTip;
        public string GridLinesToolTip
		{
			get => gridLinesToolTip;
			set
			{
				if (string.Equals(gridLinesToolTip, value))
				{
					return;
				}
				gridLinesToolTip = value;
				OnPropertyChanged(nameof(GridLinesToolTip));
			}
		}

        public void SelectionChanged(IReadOnlyCollection<IElementDefinition<IElementMark>> elementSelection)
		{
			SetStoreys(elementSelection);
			SetGridLines(elementSelection);

            // This must follow the two setters, because it reads the Storeys and GridLines they
            // just produced.
            LocationIsVisible = !string.IsNullOrEmpty(Storeys) || !string.IsNullOrEmpty(GridLines);
		}

		private void SetStoreys(IEnumerable<IElementDefinition<IElementMark>> elements)
		{
			// Clearing first means that an empty selection, or one whose storeys cannot be found,
			// leaves no stale text.
			Storeys = null;
            StoreysToolTip = null;
			HashSet<Guid> storeyHeights = new HashSet<Guid>();
			foreach (IElementDefinition<IElementMark> element in elements)
			{
				storeyHeights.Add(element.Element.Storey);
			}
			// The set removes duplicate storey Guids; the repository returns the matching storeys
			// ordered by height.
			List<IStorey> storeys = unitOfWork.StoreyRepository.SelectStoreysOrderedByHeight(storeyHeights).ToList();

			if (!storeys.Any())
			{
				return;
			}
			if (storeys.Count == 1)
			{
				// A single storey shows its height in invariant culture, with the storey name as
				// the tooltip.
				Storeys = storeys.First().Height.ToString(CultureInfo.InvariantCulture);
				StoreysToolTip = storeys.First().Name;
				return;
			}

			// Several storeys show the first and last heights of the ordered list as a range, for
			// example "0 - 9", with their names in the same form in the tooltip.
			Storeys = $"{storeys.First().Height} - {storeys.Last().Height}";
			StoreysToolTip = $"{storeys.First().Name} - {storeys.Last().Name}";
		}

		private void SetGridLines(IEnumerable<IElementDefinition<IElementMark>> elements)
		{
			GridLines = null;
            GridLinesToolTip = null;
			// Only vertical planes taken from the elements are used to look up grid lines; with
			// none, both values stay null.
			List<Plane> planes = elements.GetUniqueVerticalPlanes().ToList();
			if (!planes.Any())
			{
				return;
			}

			List<IGridLine> planeGridLines = unitOfWork.GridLineRepository.GetGridLinesFromPlaneSelection(planes).ToList();

			StringBuilder gridLinesWithoutPlane = new StringBuilder();
			// Walking the full name-ordered list and keeping only lines whose Guid is among the
			// plane matches puts the output in name order.
			foreach (IGridLine allOrderedGridLine in unitOfWork.GridLineRepository.GetAllGridLinesOrderedByName())
			{
				if (planeGridLines.All(x => x.Guid != allOrderedGridLine.Guid))
				{
					continue;
				}
				gridLinesWithoutPlane.Append(allOrderedGridLine.GetGridLineName()).Append(", ");
			}

            // No matching grid line leaves both values null.
            if (gridLinesWithoutPlane.Length < 1)
            {
                return;
            }
            GridLinesToolTip = gridLinesWithoutPlane.Remove(gridLinesWithoutPlane.Length - 2, 2).ToString();
            // Text of 18 characters or fewer is shown whole; longer text keeps its first 19
            // characters plus "...", so a 25-character list becomes 22 characters.
            GridLines = 18 >= GridLinesToolTip.Length ? GridLinesToolTip : GridLinesToolTip.Substring(0, Math.Min(GridLinesToolTip.Length, 19)) + "...";
		}
	}
}
