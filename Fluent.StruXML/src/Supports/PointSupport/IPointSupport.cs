using Fluent.StruXML.Common;
using Fluent.StruXML.Supports.Common;

namespace Fluent.StruXML.Supports.PointSupport
{
    /// <summary>
    /// Every step of the point support chain: guid, name, location, x and y directions, then a
    /// support group or user-defined values.
    /// </summary>
    public interface IPointSupport :
        IGuidBuilder<INameBuilder<ILocationBuilder<IXDirectionBuilder<IYDirectionBuilder<IPointSupportBuilder>>>>>,
        INameBuilder<ILocationBuilder<IXDirectionBuilder<IYDirectionBuilder<IPointSupportBuilder>>>>,
        ILocationBuilder<IXDirectionBuilder<IYDirectionBuilder<IPointSupportBuilder>>>,
        IXDirectionBuilder<IYDirectionBuilder<IPointSupportBuilder>>,
        IYDirectionBuilder<IPointSupportBuilder>,
        IPointSupportBuilder,
        IDetachBuilder<IPointSupportBuilder>
    {
    }
}
