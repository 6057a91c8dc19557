namespace FluentPDF.Canvas.Content.InCircle
{
    internal partial class CanvasCircleContentBuilder
    {
        public void ScaleEverything(double scalingFactor)
        {
            TextStyleObject.Size *= (float)scalingFactor;
            ScaleEverythingExceptFontSize(scalingFactor);
        }

        /// <summary>
        /// Scales the insertion point and the stored offset in place, so repeated calls compound.
        /// </summary>
        public void ScaleEverythingExceptFontSize(double scalingFactor)
        {
            insertionPoint.Scale(scalingFactor);
            canvasObject.OffsetFromOriginalOrigo.Scale(scalingFactor);
        }
    }
}
