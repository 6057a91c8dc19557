/*
 * Storey step taking the origin as x, y, z coordinates.
 */
namespace Fluent.StruXML.StructureGrid.Storeys
{
    public interface IOrigoBuilder<out TBuilder>
    {
        TBuilder SetOrigo(double x, double y, double z);
    }
}
