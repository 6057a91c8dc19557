using FluentPDF.Common;
using FluentPDF.Reference;
using FluentPDF.Text.Style;

namespace FluentPDF.Info
{
    /// <summary>
    /// A status icon (approved, warning, error) with size, destination name and one action.
    /// </summary>
    public interface IInfoImageBuilder : IActionBuilder<IInfoImageBuilder>, IFontSize<IInfoImageBuilder>,
        IReferenceThisObject<IInfoImageBuilder>, IBuilder<BlockElementAction>, IAddHere
    {
    }
}
