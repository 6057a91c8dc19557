/*
 * A bitmap is saved through a chain of calls on one private object. The steps share its two
 * fields: SetImage stores the bitmap, a format method stores the ImageFormat, and SetPath reads
 * both. So the steps must run in that order before SetPath writes the file.
 */
using System.Drawing;
using System.Drawing.Imaging;
using Common.Interfaces.Document;

namespace Common.Builders.Image
{
    /// <summary>
    /// Saves a bitmap: SaveImage().SetImage(bitmap).Png().SetPath(path) writes the file and
    /// returns true.
    /// </summary>
    public static class ImageBuilder
    {
        public static ISetImage<IImageFormat> SaveImage() => new ImageSaver();

        /// <summary>
        /// One instance serves as every step's interface and returns itself, which carries the
        /// stored state from call to call.
        /// </summary>
        private sealed class ImageSaver : ISetImage<IImageFormat>, IImageFormat, IPathBuilder<bool>
        {
            private Bitmap image;
            private ImageFormat format;

            public IImageFormat SetImage(Bitmap bitmap)
            {
                image = bitmap;
                return this;
            }

            public IPathBuilder<bool> Bmp() => Format(ImageFormat.Bmp);
            public IPathBuilder<bool> Emf() => Format(ImageFormat.Emf);
            public IPathBuilder<bool> Exif() => Format(ImageFormat.Exif);
            public IPathBuilder<bool> Gif() => Format(ImageFormat.Gif);
            public IPathBuilder<bool> Icon() => Format(ImageFormat.Icon);
            public IPathBuilder<bool> Jpeg() => Format(ImageFormat.Jpeg);
            public IPathBuilder<bool> MemoryBmp() => Format(ImageFormat.MemoryBmp);
            public IPathBuilder<bool> Png() => Format(ImageFormat.Png);
            public IPathBuilder<bool> Tiff() => Format(ImageFormat.Tiff);
            public IPathBuilder<bool> Wmf() => Format(ImageFormat.Wmf);

            /// <summary>
            /// The true result is reached only after Save returns; a failing Save throws rather
            /// than yielding false.
            /// </summary>
            public bool SetPath(string path)
            {
                image.Save(path, format);
                return true;
            }

            /// <summary>
            /// All ten format methods call this to record the format and hand back the path step.
            /// </summary>
            private IPathBuilder<bool> Format(ImageFormat imageFormat)
            {
                format = imageFormat;
                return this;
            }
        }
    }
}
