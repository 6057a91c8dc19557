/*
 * Grid-axis step taking a numeric id, then returning TBuilder.
 */
namespace Fluent.StruXML.StructureGrid.Axis
{
    public interface IIdBuilder<out TBuilder>
    {
        TBuilder SetId(int id);
    }
}
