/*
 * Declares a fluent step where each method returns a different builder: images from a stream, info
 * images by InfoType, go-to links, or one of several font sets.
 */
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.Images;
using FluentPDF.Info;
using FluentPDF.Text.GoTo;
using FluentPDF.Text.ModernUI;

namespace FluentPDF.Text.FontAwesome
{
    public interface IFontTypeBuilder: IFluentInterface
    {
        IImageReader ImageFromStream();
        IInfoImageBuilder InformationImageType(InfoType type);
        /// <summary>
        /// referenceName defaults to null, so GoTo() can be called without a name.
        /// </summary>
        IGoToBuilder GoTo(string referenceName = null);
        IFontAwesomeRegular FontAwesomeRegular();
        IFontAwesomeSolid FontAwesomeSolid();
        IFontAwesomeBrand FontAwesomeBrand();
        IModernUI ModernUI();
    }

}
