/*
 * Storey step taking a direction as two components, x and y.
 */
namespace Fluent.StruXML.StructureGrid.Storeys
{
    public interface IDirectionBuilder<out TBuilder>
    {
        TBuilder SetDirection(double x, double y);
    }
}
