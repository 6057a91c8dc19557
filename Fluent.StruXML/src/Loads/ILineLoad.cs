using Fluent.StruXML.Common;
using Fluent.StruXML.Loads.Common;
using Fluent.StruXML.Loads.LineLoad;

namespace Fluent.StruXML.Loads
{
    /// <summary>
    /// Every step of the line load chain: guid, load case, start, start value, end, end value,
    /// direction, then the optional settings.
    /// </summary>
    public interface ILineLoad :
        IGuidBuilder<ILoadCaseGuidBuilder<IStartLocationBuilder<IStartValue<IEndLocationBuilder<IEndValue<IDirectionBuilder<ILineLoadBuilder>>>>>>>,
        ILoadCaseGuidBuilder<IStartLocationBuilder<IStartValue<IEndLocationBuilder<IEndValue<IDirectionBuilder<ILineLoadBuilder>>>>>>,
        IStartLocationBuilder<IStartValue<IEndLocationBuilder<IEndValue<IDirectionBuilder<ILineLoadBuilder>>>>>,
        IStartValue<IEndLocationBuilder<IEndValue<IDirectionBuilder<ILineLoadBuilder>>>>,
        IEndLocationBuilder<IEndValue<IDirectionBuilder<ILineLoadBuilder>>>,
        IEndValue<IDirectionBuilder<ILineLoadBuilder>>,
        IDirectionBuilder<ILineLoadBuilder>,
        ILineLoadBuilder
    {
    }
}
