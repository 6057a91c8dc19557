/*
 * Empty marker interface implemented by LineBuilder; it declares no steps.
 */
namespace Fluent.StruXML.Geometry.Builder.Edge.Line
{
    public interface ILineBuilder<out TBuilder>
    {
    }
}
