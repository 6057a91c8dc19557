/*
 * Contract that adds layer buttons at a Point2D location for a given StoreyFloorPlanEnum type.
 */
using Common.Geometry;
using PrefabPrint.Print.StoreyFloorPlan;

namespace PrefabPrint.Print.Drawing.Storey.Loads.Maximum.Layers {

	public interface IAddLayerButtons {

		void AddLayerButtons(Point2D buttonLocation, StoreyFloorPlanEnum type);
	}
}
