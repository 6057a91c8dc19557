using Fluent.StruXML.Common;
using Fluent.StruXML.Loads.Common;
using Fluent.StruXML.Loads.PointLoad;

namespace Fluent.StruXML.Loads
{
    /// <summary>
    /// Every step of the point load chain: guid, load case, location, direction, value, then the
    /// optional settings.
    /// </summary>
    public interface IPointLoad :
        IGuidBuilder<ILoadCaseGuidBuilder<ILocationBuilder<IDirectionBuilder<IValueBuilder<IPointLoadBuilder>>>>>,
        ILoadCaseGuidBuilder<ILocationBuilder<IDirectionBuilder<IValueBuilder<IPointLoadBuilder>>>>,
        ILocationBuilder<IDirectionBuilder<IValueBuilder<IPointLoadBuilder>>>,
        IDirectionBuilder<IValueBuilder<IPointLoadBuilder>>,
        IValueBuilder<IPointLoadBuilder>,
        IPointLoadBuilder
    {
    }
}
