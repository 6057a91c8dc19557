using Fluent.StruXML.Common;
using Fluent.StruXML.Shells.Geometry;

namespace Fluent.StruXML.Shells.Walls
{
    /// <summary>
    /// Every step of the slab chain: material, thickness, placement, local axes, outline, holes,
    /// then the optional settings of ISlabBuilder.
    /// </summary>
    public interface ISlab :
        IMaterialGuidBuilder<IThicknessBuilder<IPlacementBuilder<ILocalXBuilder<ILocalYBuilder<IOuterGeometry<ISlabBuilder>>>>>>,
        IThicknessBuilder<IPlacementBuilder<ILocalXBuilder<ILocalYBuilder<IOuterGeometry<ISlabBuilder>>>>>,
        IPlacementBuilder<ILocalXBuilder<ILocalYBuilder<IOuterGeometry<ISlabBuilder>>>>,
        ILocalXBuilder<ILocalYBuilder<IOuterGeometry<ISlabBuilder>>>,
        ILocalYBuilder<IOuterGeometry<ISlabBuilder>>,
        IOuterGeometry<ISlabBuilder>,
        IHoleBuilder<ISlabBuilder>,
        ISlabBuilder,
        IAlignmentBuilder<ISlabBuilder>
    {
    }
}
