namespace FluentPDF.Canvas.Scaling
{
    /// <summary>
    /// Scaling applied to objects themselves.
    /// </summary>
    public interface IScaleCanvasObjects
    {
        /// <summary>
        /// Scales all sizes, font size included.
        /// </summary>
        void  ScaleEverything(double scalingFactor);


        /// <summary>
        /// Scale the objects that has given the possibility. 
        /// </summary>
        /// <param name="scalingFactor"></param>
        void ScaleEverythingExceptFontSize(double scalingFactor);
    }
}
