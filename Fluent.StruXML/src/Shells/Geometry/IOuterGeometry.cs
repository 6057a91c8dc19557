/*
 * Shell outline steps: one outer contour, then any number of holes, each a contour returning here,
 * before BuildGeometry exits to TBuilder.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.Geometry.Builder.Contour;

namespace Fluent.StruXML.Shells.Geometry
{
    public interface IHoleBuilder<out TBuilder> : IFluentInterface
    {
        IContourBuilder<IHoleBuilder<TBuilder>> AddHole();
        TBuilder BuildGeometry();
    }

    public interface IOuterGeometry<out TBuilder>
    {
        IContourBuilder<IHoleBuilder<TBuilder>> OuterGeometry();
    }
}
