/*
 * Builds a text fragment of the form name = (x, y) m, where the point is first shifted so that it
 * is measured from the minimum corner of the current location's bounding box, the one that
 * excludes anchorage.
 */
using Common.Geometry;
using Domain.Services.Selector;
using FluentPDF.Text.Regular;

namespace PrefabPrint.Print.Drawing.Object.Load
{
    public class PdfTextCoordinatePoint
    {
        private readonly IBuildingSelector buildingSelector;

        public PdfTextCoordinatePoint(IBuildingSelector buildingSelector)
        {
            this.buildingSelector = buildingSelector;
        }

        public IRegularTextBuilder Create(Point2D point, IRegularTextBuilder variableName)
        {
            // Subtract is applied to a deep copy, so the point passed in by the caller is not the
            // value that gets shifted.
            var placementWithAnchor = point.DeepCopy().Subtract(buildingSelector.Location.Get.BoundingBox2DExcludingAnchorage().MinimumPoint);

            return variableName
                .AppendEqual()
                .AppendPointInParentheses(placementWithAnchor.X, placementWithAnchor.Y, "m");
        }
    }
}
