// Stands in for iText 7 (not served here): raster image data (PNG, JPEG, GIF, BMP), read by
// iTextSharp.
using System.IO;

namespace iText.IO.Image
{
    public class ImageData
    {
        internal readonly byte[] Bytes;
        internal readonly float Width;
        internal readonly float Height;

        internal ImageData(byte[] bytes)
        {
            Bytes = bytes;
            var image = iTextSharp.text.Image.GetInstance(bytes);
            Width = image.Width;
            Height = image.Height;
        }
    }

    public static class ImageDataFactory
    {
        public static ImageData Create(string filename) => new ImageData(File.ReadAllBytes(filename));

        public static ImageData Create(byte[] bytes) => new ImageData(bytes);
    }
}
