/*
 * Fluent builder step that takes a Point2D button location and returns the builder type.
 */
using Common.Geometry;

namespace PrefabPrint.Print.Drawing.Builder {
    public interface ISetButtonLocationBuilder<out TBuilder> {

        TBuilder SetButtonLocation(Point2D buttonLocation);
    }
}
