/*
 * Contract for one piece of JavaScript text that a builder concatenates.
 */
namespace FluentPDF.Action.Javascript.Commands
{
    public interface IJavaScriptCommand
    {
        string GetCommand();
    }
}
