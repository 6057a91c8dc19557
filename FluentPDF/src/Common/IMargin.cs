namespace FluentPDF.Common
{
    /// <summary>
    /// Margins are set all at once, in pairs, or per side.
    /// </summary>
    public interface IMargin<out TBuilder> : IFluentInterface
    {
        /// <summary>
        /// Edge everything with a margin.
        /// </summary>
        /// <returns></returns>
        TBuilder SetMargin(double marginAll);

        /// <summary>
        /// Edge everything on left and right with a margin
        /// and on the top and bottom with another margin.
        /// </summary>
        /// <param name="leftRightPadding"></param>
        /// <param name="topBottomPadding"></param>
        /// <returns></returns>
        TBuilder SetMargin(double leftRightMargin, double topBottomMargin);

        /// <summary>
        /// Sets only the left margin.
        /// </summary>
        /// <returns></returns>
        TBuilder SetMarginLeft(double marginLeft);

        /// <summary>
        /// Sets only the top margin.
        /// </summary>
        /// <returns></returns>
        TBuilder SetMarginTop(double marginTop);

        /// <summary>
        /// Sets only the right margin.
        /// </summary>
        /// <returns></returns>
        TBuilder SetMarginRight(double marginRight);

        /// <summary>
        /// Sets only the bottom margin.
        /// </summary>
        /// <returns></returns>
        TBuilder SetMarginBottom(double marginBottom);
    }
}
