using Fluent.StruXML.Common;

namespace Fluent.StruXML.StructureGrid.Storeys
{
    /// <summary>
    /// Last step of a storey: Build returns to the model.
    /// </summary>
    public interface IStoreyBuilder : IBuilder<IFluentStruXML>
    {
    }
}
