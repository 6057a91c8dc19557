/*
 * Grid-axis step taking the start point in plan as x and y.
 */
namespace Fluent.StruXML.StructureGrid.Axis
{
    public interface IStartPointBuilder<out TBuilder>
    {
        TBuilder SetStartPoint(double x, double y);
    }
}
