using Fluent.StruXML.Common;

namespace Fluent.StruXML.Shells
{
    /// <summary>
    /// Every step of the shell chain: name, guid, then Wall or Plate.
    /// </summary>
    public interface IShell : INameBuilder<IGuidBuilder<IShellBuilder>>, IGuidBuilder<IShellBuilder>, IShellBuilder
    {
    }
}
