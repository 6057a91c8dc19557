namespace FluentPDF.Common.Style
{
    /// <summary>
    /// LineWidth takes a plain value; use LineWidthMillimeter when the width is in millimetres.
    /// </summary>
    public interface ILineWidthBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder LineWidth(double lineWidth);
        /// <summary>
        /// Value in millimeters
        /// </summary>
        /// <param name="lineWidth">Value in millimeters</param>
        /// <returns></returns>
        TBuilder LineWidthMillimeter(double lineWidth);
    }
}
