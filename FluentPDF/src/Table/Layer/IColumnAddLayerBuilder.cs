using FluentPDF.Common;
using FluentPDF.Common.Size;
using FluentPDF.Table.Column;

namespace FluentPDF.Table.Layer
{
    /// <summary>
    /// A new table: its layer, then its columns.
    /// </summary>
    public interface IColumnAddLayerBuilder : IColumnBuilder, ILayer<IColumnBuilder>, IWidthBuilder<IColumnBuilder>
    {
    }
}
