/*
 * Image builder combining source, size, margin, padding, action and reference steps, each
 * returning IImageBuilder; Rotate adds a rotation, and IBuilder yields a BlockElementAction.
 */
using FluentPDF.Common;
using FluentPDF.Common.Size;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Reference;

namespace FluentPDF.Images
{
    public interface IImageBuilder : IImageReader, IFilePath<IImageBuilder>, IFluentInterface, IActionBuilder<IImageBuilder>,
   IReferenceThisObject<IImageBuilder>, IHeightBuilder<IImageBuilder>, IWidthBuilder<IImageBuilder>,
   IMargin<IImageBuilder>, IPadding<IImageBuilder>, IBuilder<BlockElementAction>, IAddHere
    {
        IImageBuilder Rotate(double rotation);
    }
}
