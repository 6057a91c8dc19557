/*
 * Grid-axis step taking the end point in plan as x and y.
 */
namespace Fluent.StruXML.StructureGrid.Axis
{
    public interface IEndPointBuilder<out TBuilder>
    {
        TBuilder SetEndPoint(double x, double y);
    }
}
