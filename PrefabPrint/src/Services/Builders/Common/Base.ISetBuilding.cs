/*
 * Fluent step: SetBuilder takes an IBuildingSelector and returns the covariant builder type.
 */
using Domain.Services.Selector;

namespace PrefabPrint.Services.Builders.Common {
    public interface ISetBuilding<out TBuilder> {

        TBuilder SetBuilder(IBuildingSelector building);
    }
}
