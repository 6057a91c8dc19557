/*
 * Storey step taking the x dimension as a double.
 */
namespace Fluent.StruXML.StructureGrid.Storeys
{
    public interface IDimensionXBuilder<out TBuilder>
    {
        TBuilder SetXDimension(double xDimension);
    }
}
