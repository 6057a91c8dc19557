using Fluent.StruXML.Common;

namespace Fluent.StruXML.Supports.PointSupport
{
    /// <summary>
    /// A point support that refers to a support group by its guid, then Build.
    /// </summary>
    public interface IGroupSupportBuilder : IGuidBuilder<IBuilder<IFluentStruXML>>, IBuilder<IFluentStruXML>
    {
    }
}
