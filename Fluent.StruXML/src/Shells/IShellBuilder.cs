/*
 * Wall and Plate start the same step chain: material Guid, thickness, placement, local x, local y,
 * outer geometry, then ISlabBuilder for the final settings.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.Shells.Geometry;
using Fluent.StruXML.Shells.Walls;
using System;

namespace Fluent.StruXML.Shells
{
    public interface IMaterialGuidBuilder<out TBuilder>
    {
        TBuilder SetMaterialGuid(Guid materialGuid);
    }

    public interface IShellBuilder : IFluentInterface
    {
        IMaterialGuidBuilder<IThicknessBuilder<IPlacementBuilder<ILocalXBuilder<ILocalYBuilder<IOuterGeometry<ISlabBuilder>>>>>> Wall();
        IMaterialGuidBuilder<IThicknessBuilder<IPlacementBuilder<ILocalXBuilder<ILocalYBuilder<IOuterGeometry<ISlabBuilder>>>>>> Plate();
    }
}
