namespace FluentPDF.Common
{
    /// <summary>
    /// Translation step.
    /// </summary>
    public interface ITranslationBuilder<out TBuilder> : IFluentInterface
    {
        /// <summary>
        /// Shifts by x and y in PDF points.
        /// </summary>
        TBuilder Translate(double x, double y);

        /// <summary>
        /// Translate the pdfCanvas to the wanted direction
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        TBuilder Translate(PdfPoint point);
    }
}
