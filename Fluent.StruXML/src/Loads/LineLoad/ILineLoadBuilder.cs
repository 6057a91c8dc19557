using Fluent.StruXML.Common;
using Fluent.StruXML.Loads.Common;

namespace Fluent.StruXML.Loads.LineLoad
{
    /// <summary>
    /// Optional settings of a line load, then Build.
    /// </summary>
    public interface ILineLoadBuilder : IAssignedToStructure<ILineLoadBuilder>, ICommentBuilder<ILineLoadBuilder>, IBuilder<IFluentStruXML>
    {
    }
}
