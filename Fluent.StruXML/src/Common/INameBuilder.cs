/*
 * Fluent step that sets a name and returns the next builder.
 */
namespace Fluent.StruXML.Common
{
     public interface INameBuilder<out TBuilder> : IFluentInterface
     {
         TBuilder SetName(string name);
     }
}
