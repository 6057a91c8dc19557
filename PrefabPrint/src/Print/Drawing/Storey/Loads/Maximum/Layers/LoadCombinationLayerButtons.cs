/*
 * Adds the side-panel controls that let a reader switch which load combination shows on the storey
 * plan. AddLayerButtons picks the work from the page type: for an all-combinations page,
 * LoadCombinations first registers one PDF layer per printed combination and then adds a heading
 * with a stack of buttons, each hiding the other combinations' layers. For a maximum-value page,
 * the work goes to the combination types builder. Layers and buttons share names only through each
 * combination's Guid text.
 */
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Language.Mechanics;
using Domain.Models.Dimension.LoadCombination;
using Domain.Services.LoadCombinations;
using FluentPDF.Canvas.Content.ButtonToggle;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Layer;
using PrefabPrint.Print.Drawing.Layers.Force;
using PrefabPrint.Print.StoreyFloorPlan;
namespace PrefabPrint.Print.Drawing.Storey.Loads.Maximum.Layers
{
	public class LoadCombinationLayerButtons : IAddLayerButtons
	{
		private readonly IPdfBuilder pdfBuilder;

		private readonly ILoadCombinationService loadCombinationService;

		private readonly LayerLoadCombinationTypesBuilder layerLoadCombinationTypesBuilder;

		private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();

		public LoadCombinationLayerButtons(IPdfBuilder pdfBuilder, ILoadCombinationService loadCombinationService, LayerLoadCombinationTypesBuilder layerLoadCombinationTypesBuilder)
		{
			this.pdfBuilder = pdfBuilder;
			this.loadCombinationService = loadCombinationService;
			this.layerLoadCombinationTypesBuilder = layerLoadCombinationTypesBuilder;
		}

		public void AddLayerButtons(Point2D buttonLocation, StoreyFloorPlanEnum type)
		{
			// Page types other than the two cases below add no buttons.
			switch (type)
			{
			case StoreyFloorPlanEnum.AllLoadCombinationOnPage:
				LoadCombinations();
				break;
			case StoreyFloorPlanEnum.MaximumValueLoadCombinationTypesOnPage:
				LoadCombinationTypes();
				break;
			}
		}

		public void AddMemberShipLayersAllLoadCombinationsToPrint()
		{
			// Only the first combination's layer starts visible; every other one is hidden in
			// view, so one combination shows at a time.
			bool isFirst = true;
			foreach (ILoadCombination loadCombination in loadCombinationService.GetAllCalculatedToPrint().ToList())
			{
				// The Guid text matches the LoadCombinationLayer key that
				// PdfStoreyCanvasMaximumRebarAnchorageForces puts into its memberships, so these
				// are the layers those labels depend on.
				string name = loadCombination.Guid.ToString();
				ILayerBuilder layer = pdfBuilder.ContinueCanvas().Layer.Name(name).HideInLayers();
				if (isFirst)
				{
					isFirst = false;
				}
				else
				{
					layer.HideInView();
				}
				layer.Build();
			}
		}

		public void AddLoadCombinationsButtonsAllLoadCombinationsToPrint()
		{
			// Starts below the direction buttons through the "RightSidePanelButtons" reference
			// they set.
			PdfPoint objectPosition = pdfBuilder.ContinueCanvas().GetObjectPosition("RightSidePanelButtons").LeftLowerCorner();
			pdfBuilder.ContinueCanvas().AddText().RelativeToCanvas(objectPosition.GetX(), objectPosition.GetY())
				.Append(mechanicsLanguage.LoadCombinations.UppercaseFirst())
				.VerticalAlignment(VerticalAlignment.Bottom)
				.FontSize(16.0)
				.Build();
			// The combinations are read once and used for both the name list and the buttons, so
			// every button's hide list matches the buttons that exist.
			List<ILoadCombination> loadCombinations = loadCombinationService.GetAllCalculatedToPrint().ToList();
			// With three combinations A, B and C, the button for B gets A and C as layers to hide.
			List<string> allLoadCombinations = loadCombinations.Select((ILoadCombination x) => x.Guid.ToString()).ToList();
			foreach (ILoadCombination loadCombination in loadCombinations)
			{
				// Each button is placed from the previous added object, so the buttons stack under
				// the heading.
				objectPosition = pdfBuilder.ContinueCanvas().GetLastAddedObjectPosition().LeftLowerCorner();
				string loadCombinationName = loadCombination.Guid.ToString();
				// The button is added to its own combination's layer rather than to a shared one.
				IButtonBuilder button = pdfBuilder.ContinueCanvas().AddHideLayerButton().RelativeToCanvas(objectPosition.GetX(), objectPosition.GetY())
					.Width(10.0)
					.Height(6.0)
					.VerticalAlignment(VerticalAlignment.Bottom)
					.Description(loadCombination.Name)
					.VisibleStyle.Color(FluentPDF.Enum.Color.Blue)
					.Return()
					.AddToLayer(loadCombinationName);
				// Each button hides every other combination layer and shows its crossed-out eye
				// marker, which keeps the pages to one combination at a time.
				foreach (string otherLayer in allLoadCombinations.Except(new List<string> { loadCombinationName }).ToList())
				{
					button.AddLayerToHide(otherLayer);
					button.AddLayerToShowOnHide(otherLayer + "EyeSlashed");
				}
				button.Build();
			}
		}

		private void LoadCombinationTypes()
		{
			layerLoadCombinationTypesBuilder.Build();
		}

		private void LoadCombinations()
		{
			// Registers the layers before the buttons that refer to them by name.
			AddMemberShipLayersAllLoadCombinationsToPrint();
			AddLoadCombinationsButtonsAllLoadCombinationsToPrint();
		}
	}
}
