using Fluent.StruXML.Common;

namespace Fluent.StruXML.StructureGrid.Axis
{
    /// <summary>
    /// Last step of an axis: Build returns to the model.
    /// </summary>
    public interface IAxisBuilder : IBuilder<IFluentStruXML>
    {
    }
}
