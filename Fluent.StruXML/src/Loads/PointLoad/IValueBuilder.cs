/*
 * Point-load step that takes the load value as a double.
 */
namespace Fluent.StruXML.Loads.PointLoad
{
    public interface IValueBuilder<out TBuilder>
    {
        TBuilder SetValue(double value);
    }
}
