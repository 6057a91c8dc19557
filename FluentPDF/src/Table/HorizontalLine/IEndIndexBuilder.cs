using FluentPDF.Common;

namespace FluentPDF.Table.HorizontalLine
{
    /// <summary>
    /// Uses index 0 to n
    /// </summary>
    public interface IEndIndexBuilder<out TBuilder> : IFluentInterface
    {
        /// <summary>
        /// 0-based
        /// </summary>
        /// <param name="endIndex"></param>
        /// <returns></returns>
        TBuilder EndIndex(int endIndex);
        /// <summary>
        /// Equals toLastColumnWithIndent - 1
        /// </summary>
        /// <param name="indexOffset"></param>
        /// <returns></returns>
        TBuilder ToLastColumn(int indexOffset = 0);
    }
}
