/*
 * Draws the force and moment at each bar-to-shell connection point, labelled with the localized
 * word "From" and the names of the connected bars. The drawing is made for the selector's current
 * load combination or for each calculated combination in turn. Raw bar-shell results from the
 * building selector are first converted into PointResultsShell items by PointResultsShellSelector.
 * Each item's force and moment are then handed to PdfCanvasPointLoad with the label text.
 */
using System.Linq;
using System.Text;
using Common.Geometry;
using Common.Interfaces.Common;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.Loads.PointLoad;
using Domain.Language.PrintElements;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.LoadCombination;
using Domain.Services.LoadCombinations;
using Domain.Services.Selector;
using Domain.Services.Selector.Elements;
using FluentPDF.Common;
using FluentPDF.File;
using PrefabPrint.Items.Reactions;
using PrefabPrint.Print.Drawing.Object.Load.Point;
using System;
using Common.Language.Mechanics;
using Common.ExtensionMethods;

namespace PrefabPrint.Print.Drawing.Object
{
	public class PdfPointConnectionResults : IPrintLoadCombination<PdfPointConnectionResults>, IClear<PdfPointConnectionResults>
	{
		private readonly Domain.Services.Selector.IBuildingSelector buildingSelector;
		private readonly Domain.Services.LoadCombinations.ILoadCombinationService loadCombinationService;
		private readonly PointResultsShellSelector pointResultsShellSelector;
		private readonly PdfCanvasPointLoad pdfCanvasPointLoad;
		private readonly PrintElementsLanguage printElementsLanguage = new PrintElementsLanguage();
		/// <summary>
		/// Holds the combination being drawn in AllLoadCombinations; Clear resets it to Guid.Empty.
		/// </summary>
		private Guid loadCombinationGuid;

		public PdfPointConnectionResults(Domain.Services.Selector.IBuildingSelector buildingSelector, Domain.Services.LoadCombinations.ILoadCombinationService loadCombinationService, PointResultsShellSelector pointResultsShellSelector, PdfCanvasPointLoad pdfCanvasPointLoad)
		{
			this.buildingSelector = buildingSelector;
			this.loadCombinationService = loadCombinationService;
			this.pointResultsShellSelector = pointResultsShellSelector;
			this.pdfCanvasPointLoad = pdfCanvasPointLoad;
		}

		public void SingleLoadCombination()
		{
			// No combination is set, so the selector's current combination is drawn.
			Clear();
			CreateLoadsNormalToAxis();
		}

		public void AllLoadCombinations()
		{
			Clear();
			foreach (ILoadCombination loadCombination in loadCombinationService.GetAllCalculatedToPrint())
			{
				loadCombinationGuid = loadCombination.Guid;
				// The selector must be switched before CreateLoadsNormalToAxis reads reactions, so
				// results belong to this combination.
				buildingSelector.Loads.Set.LoadCombination(loadCombinationGuid);
				CreateLoadsNormalToAxis();
			}
		}

		public PdfPointConnectionResults Clear()
		{
			loadCombinationGuid = Guid.Empty;
			return this;
		}

		private void CreateLoadsNormalToAxis()
		{
			foreach (PointResultsShell result in pointResultsShellSelector.Convert(buildingSelector.GetReactions.GetAllBarShellResults()))
			{
				StringBuilder stringBuilder = new StringBuilder();
				// With "From" as the localized word and bars B1 and B2, the label is "From:", a
				// line break, then "B1, B2".
				stringBuilder.Append(printElementsLanguage.From).AppendLine(":").Append(string.Join(", ", result.GetConnectedBarNames()));
				// The same label goes with both the force and the moment, each with an empty
				// reference name.
				pdfCanvasPointLoad.Create(result.Force, "", loadCombinationText: stringBuilder.ToString());
				pdfCanvasPointLoad.Create(result.Moment, "", loadCombinationText: stringBuilder.ToString());
			}
		}
	}
}
