namespace FluentPDF.Canvas.Scaling
{
    /// <summary>
    /// Two scaling modes: at build, which also covers objects already added, or only for objects
    /// added afterwards. Font size is kept in both.
    /// </summary>
    public  interface IScaleCanvasBuilder
    {
        /// <summary>
        /// Scales the existing objects subsequently added objects 
        /// expect the font-size of the new objects and returns
        /// the ICanvasBuilderFacade, so that the canvasBuilder can be 
        /// further modified, but some objects can't be modified with
        /// PdfPoints or PdfBoundingBoxes because they rely on the gotten 
        /// values and return doubles.
        /// </summary>
        /// <param name="scalingFactor"></param>
        /// <returns></returns>
        ICanvasBuilderFacade ScaleAtBuildExceptFontSize(double scalingFactor);

        /// <summary>
        /// Scales the new objects exept the font size of the new objects and returns
        /// the ICanvasBuilderFacade, so that the canvasBuilder can be 
        /// further modified, but some objects can't be modified with
        /// PdfPoints or PdfBoundingBoxes because they rely on the gotten 
        /// values and return doubles.
        /// </summary>
        /// <param name="scalingFactor"></param>
        /// <returns></returns>
        ICanvasBuilderFacade ScaleAddedExceptFontSize(double scalingFactor);

    }
}
