namespace Fluent.StruXML.Shells
{
    /// <summary>
    /// Marks the builder of the shell chain; ShellBuilder lists the steps it takes.
    /// </summary>
    public interface IShell
    {
    }
}
