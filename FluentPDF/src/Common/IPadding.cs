namespace FluentPDF.Common
{
    /// <summary>
    /// Padding is set all at once, in pairs, or per side.
    /// </summary>
    public  interface IPadding<out TBuilder> : IFluentInterface
    {
        /// <summary>
        /// Edge everything with a padding.
        /// </summary>
        /// <returns></returns>
        TBuilder SetPadding(double paddingAll);

        /// <summary>
        /// Pads everything on left and right with padding
        /// and on the top and bottom with another padding.
        /// </summary>
        /// <param name="leftRightPadding"></param>
        /// <param name="topBottomPadding"></param>
        /// <returns></returns>
        TBuilder SetPadding(double leftRightPadding, double topBottomPadding);

        /// <summary>
        /// Pads only the left.
        /// </summary>
        /// <returns></returns>
        TBuilder SetPaddingLeft(double paddingLeft);

        /// <summary>
        /// Pads only the top.
        /// </summary>
        /// <returns></returns>
        TBuilder SetPaddingTop(double paddingTop);

        /// <summary>
        /// Pads only the right.
        /// </summary>
        /// <returns></returns>
        TBuilder SetPaddingRight(double paddingRight);

        /// <summary>
        /// Pads only the bottom.
        /// </summary>
        /// <returns></returns>
        TBuilder SetPaddingBottom(double paddingBottom);
    }
}
