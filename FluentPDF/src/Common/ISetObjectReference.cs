/*
 * Sets a build reference name and returns TBuilder.
 */
namespace FluentPDF.Common
{
    public interface ISetObjectReference<out TBuilder>
    {
        TBuilder SetBuildReference(string referenceName);
   }
}
