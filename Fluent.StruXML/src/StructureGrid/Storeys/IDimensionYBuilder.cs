/*
 * Storey step taking the y dimension as a double.
 */
namespace Fluent.StruXML.StructureGrid.Storeys
{
    public interface IDimensionYBuilder<out TBuilder>
    {
        TBuilder SetYDimension(double yDimension);
    }
}
