/*
 * Three image sources: a file path, a stream with its ImageType and reference name, or a named
 * canvas.
 */
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using System.IO;

namespace FluentPDF.Images
{
    public interface IImageReader : IFilePath<IImageBuilder>, IFluentInterface
    {
        IImageBuilder ReadStream(Stream stream, ImageType imageType, string nameReference);
        IImageBuilder ReadCanvas(string nameReference);
    }
}
