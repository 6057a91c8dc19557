/*
 * Line-load step taking the value that follows the end location.
 */
namespace Fluent.StruXML.Loads.LineLoad
{
    public interface IEndValue<out TBuilder>
    {
        TBuilder EndValue(double value);
    }
}
