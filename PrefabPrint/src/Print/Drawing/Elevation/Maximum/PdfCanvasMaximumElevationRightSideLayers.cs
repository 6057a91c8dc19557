/*
 * Builds the right-side layer set for the maximum elevation view by running three layer builders:
 * extremum values, resultant line distribution and load combination types.
 */
using PrefabPrint.Print.Drawing.Layers;
using PrefabPrint.Print.Drawing.Layers.Force;

namespace PrefabPrint.Print.Drawing.Elevation.Maximum
{
    public class PdfCanvasMaximumElevationRightSideLayers:ICanvasToggleButtonBuilder
    {
        private readonly LayerExtremumCanvasBuilder layerExtremumCanvasBuilder;
        private readonly LayerResultantLineDistributionBuilder layerResultantLineDistributionBuilder;
        private readonly LayerLoadCombinationTypesBuilder layerLoadCombinationTypesBuilder;

        public PdfCanvasMaximumElevationRightSideLayers(LayerExtremumCanvasBuilder layerExtremumCanvasBuilder,
            LayerResultantLineDistributionBuilder layerResultantLineDistributionBuilder, LayerLoadCombinationTypesBuilder layerLoadCombinationTypesBuilder)
        {
            this.layerExtremumCanvasBuilder = layerExtremumCanvasBuilder;
            this.layerResultantLineDistributionBuilder = layerResultantLineDistributionBuilder;
            this.layerLoadCombinationTypesBuilder = layerLoadCombinationTypesBuilder;
        }
        /// <summary>
        /// Runs the three builders in a fixed order (extremum, resultant distribution, load
        /// combination types). It returns this instance so callers can keep chaining through the
        /// toggle-button builder interface.
        /// </summary>
        public ICanvasToggleButtonBuilder Build()
        {
            layerExtremumCanvasBuilder.Build();
            layerResultantLineDistributionBuilder.Build();
            layerLoadCombinationTypesBuilder.Build();
            return this;
        }
    }
}
