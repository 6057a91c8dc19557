using Fluent.StruXML.Common;
using Fluent.StruXML.Loads.Common;

namespace Fluent.StruXML.Loads.PointLoad
{
    /// <summary>
    /// Optional settings of a point load, then Build.
    /// </summary>
    public interface IPointLoadBuilder : IAssignedToStructure<IPointLoadBuilder>, ICommentBuilder<IPointLoadBuilder>, IBuilder<IFluentStruXML>
    {
    }
}
