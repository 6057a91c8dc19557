/*
 * Line-load step taking the value that follows the start location.
 */
namespace Fluent.StruXML.Loads.LineLoad
{
    public interface IStartValue<out TBuilder>
    {
        TBuilder StartValue(double value);
    }
}
