using FluentPDF.Enum;

namespace FluentPDF.Common
{
    /// <summary>
    /// Alignment of text in its text box.
    /// </summary>
    public interface ITextAlignmentBuilder<out TBuilder> : IFluentInterface
    {
        /// <summary>
        /// Aligns text inside of a textrect. Textrect needed to be given by text or array of strings.
        /// Increases the iText object into a textRect object.
        /// </summary>
        /// <param name="horizontalAlignment"></param>
        /// <returns></returns>
        TBuilder TextAlignment(HorizontalAlignment horizontalAlignment);
    }
}
