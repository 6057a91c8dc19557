using Common.Interfaces.Common;
using Domain.Services.Selector.Elements;

namespace Domain.Services.Selector
{
    /// <summary>
    /// Entry of the fluent selection API: elements, location, loads, references and reactions of
    /// the building. Clear resets what an earlier chain of calls selected.
    /// </summary>
    public interface IBuildingSelector : IDataSelector, IElementTypeBuilder, IClear<IBuildingSelector>
    {
    }
}
