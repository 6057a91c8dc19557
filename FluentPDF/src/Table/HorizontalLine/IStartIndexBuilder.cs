using FluentPDF.Common;

namespace FluentPDF.Table.HorizontalLine
{
    /// <summary>
    /// Uses index 0 to n
    /// </summary>
    public interface IStartIndexBuilder<out TBuilder> : IFluentInterface
    {
        /// <summary>
        /// 0-based
        /// </summary>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        IEndIndexBuilder<TBuilder> StartIndex(int startIndex);
    }

}
