/*
 * Assigns a group name and returns TBuilder for chaining.
 */
namespace FluentPDF.Common
{
    public interface IGroupName<out TBuilder>:IFluentInterface
    {
        TBuilder SetGroupName(string groupName);
    }
}
