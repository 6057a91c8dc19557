/*
 * Grid-axis step taking a string prefix, then returning TBuilder.
 */
namespace Fluent.StruXML.StructureGrid.Axis
{
    public interface IPrefixBuilder<out TBuilder>
    {
        TBuilder SetPrefix(string prefix);
    }
}
