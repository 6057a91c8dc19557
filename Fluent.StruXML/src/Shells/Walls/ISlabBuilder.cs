/*
 * Final shell settings, each returning here; BuildSlab ends the shell and returns the root
 * IFluentStruXML.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Shells.Walls
{
    public interface ISlabBuilder : IFluentInterface
    {
        IAlignmentBuilder<ISlabBuilder> SetAlignment();
        ISlabBuilder SetOrthotropyRatio(double ratio);
        ISlabBuilder SetOrthotropyAlpha(double alpha);
        IFluentStruXML BuildSlab();
    }
}
