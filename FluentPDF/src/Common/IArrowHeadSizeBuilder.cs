namespace FluentPDF.Common
{
    /// <summary>
    /// Arrow head size: default or explicit.
    /// </summary>
    public interface IArrowHeadSizeBuilder<out TBuilder>
    {
        /// <summary>
        /// The ArrowHead will be 1/80 of the lenght of the arrow
        /// 
        /// </summary>
        /// <returns></returns>
        TBuilder SetDefaultArrowSize();

        /// <summary>
        /// Explicit arrow head size.
        /// </summary>
        TBuilder SetArrowSize(double arrowSize);
    }
}
