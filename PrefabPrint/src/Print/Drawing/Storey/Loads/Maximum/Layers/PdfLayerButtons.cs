/*
 * Adds the up and down buttons on every page type, and adds the load-combination buttons only on
 * the two page types that show several load combinations, both times at the same button location.
 */
using Common.Geometry;
using PrefabPrint.Print.StoreyFloorPlan;
namespace PrefabPrint.Print.Drawing.Storey.Loads.Maximum.Layers
{
	public class PdfLayerButtons : IAddLayerButtons
	{
		private readonly UpDownLayerButtons upDownLayerButtons;

		private readonly LoadCombinationLayerButtons loadCombinationLayerButtons;

		public PdfLayerButtons(UpDownLayerButtons upDownLayerButtons, LoadCombinationLayerButtons loadCombinationLayerButtons)
		{
			this.upDownLayerButtons = upDownLayerButtons;
			this.loadCombinationLayerButtons = loadCombinationLayerButtons;
		}

		public void AddLayerButtons(Point2D buttonLocation, StoreyFloorPlanEnum type)
		{
			upDownLayerButtons.AddLayerButtons(buttonLocation, type);
			StoreyFloorPlanEnum storeyFloorPlanEnum = type;
			if (storeyFloorPlanEnum == StoreyFloorPlanEnum.AllLoadCombinationOnPage || storeyFloorPlanEnum == StoreyFloorPlanEnum.MaximumValueLoadCombinationTypesOnPage)
			{
				loadCombinationLayerButtons.AddLayerButtons(buttonLocation, type);
			}
		}
	}
}
