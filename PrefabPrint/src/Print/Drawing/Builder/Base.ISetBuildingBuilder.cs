/*
 * Fluent builder step: SetBuilding takes an IBuildingSelector and returns the covariant builder
 * type for chaining.
 */
using Domain.Services.Selector;

namespace PrefabPrint.Print.Drawing.Builder {
    public interface ISetBuildingBuilder<out TBuilder> {

	    TBuilder SetBuilding(IBuildingSelector building);
    }
}
