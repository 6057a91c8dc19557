/*
 * Step that attaches a free-text comment, then returns the next step TBuilder.
 */
namespace Fluent.StruXML.Loads.Common
{
    public interface ICommentBuilder<out TBuilder>
    {
        TBuilder Comment(string comment);
    }
}
