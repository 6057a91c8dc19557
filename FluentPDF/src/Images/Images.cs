/*
 * Per-document cache of images keyed by file path or name reference. Loaders check the cache first
 * and, on a hit, return a new Image over the cached XObject, so each placement gets its own layout
 * settings while the image data is stored once. On a miss they either convert SVG or load raster
 * data through ImageDataFactory, and store the result. Reset is called from iTextBuilder.Path.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading;
using FluentPDF.Enum;
using FluentPDF.File;
using iText.IO.Image;
using iText.Kernel.Pdf.Xobject;
using iText.Layout.Element;
using iText.Svg.Converter;

namespace FluentPDF.Images
{
    internal static class Images
    {
        #region properties

        /// <summary>
        /// Searched linearly; the first entry with a matching key wins, even if later entries share
        /// that key.
        /// </summary>
        private static List<ImageStoredXObject> images = new List<ImageStoredXObject>();

        #endregion properties

        #region methods

        internal static void Reset()
        {
            images = new List<ImageStoredXObject>();
        }

        /// <summary>
        /// An empty path gives null. The first load returns the stored Image itself; later calls
        /// get copies.
        /// </summary>
        internal static Image GetImageFromPath(IPdfBuilder pdfBuilder, string inputPath)
        {
            if (string.IsNullOrEmpty(inputPath))
            {
                return null;
            }

            Image image = Exist(inputPath);
            if (image != null)
            {
                return CopyImage(image);
            }

            // Up to 10 checks 500 ms apart, about 5 seconds in all, after which the load is
            // attempted anyway. A missing file also counts as locked, so it waits the full time
            // before loading is tried.
            for (int i = 0; i < 10; i++)
            {
                // Wait until the file is no longer locked by another process
                var info = new FileInfo(inputPath);

                if (!IsFileLocked(info))
                {
                    break;
                }

                Thread.Sleep(500);
            }

            // Exact, case-sensitive match, so only a lowercase .svg extension is converted as SVG.
            if (Path.GetExtension(inputPath) == ".svg")
            {
                var stream = new FileStream(inputPath, FileMode.Open);
                // The conversion needs the builder's Document to be set.
                Image returnImage = SvgConverter.ConvertToImage(stream, pdfBuilder.Document.GetPdfDocument());
                images.Add(new ImageStoredXObject(inputPath, returnImage));
                stream.Close();

                return returnImage;
            }

            var img = new Image(ImageDataFactory.Create(inputPath));

            images.Add(new ImageStoredXObject(inputPath, img));

            return img;
        }

        internal static Image GetImageFromStream(IPdfBuilder pdfBuilder, Stream stream, ImageType imageType, string nameReference)
        {
            if (string.IsNullOrEmpty(nameReference))
            {
                return null;
            }

            // The cache is checked before the stream, so a known name works even with a null
            // stream.
            Image image = Exist(nameReference);
            if (image != null)
            {
                return CopyImage(image);
            }

            if (stream == null)
            {
                return null;
            }

            if (imageType == ImageType.Svg)
            {
                Image returnImage = SvgConverter.ConvertToImage(stream, pdfBuilder.Document.GetPdfDocument());
                images.Add(new ImageStoredXObject(nameReference, returnImage));
                stream.Close();

                return returnImage;
            }

            // Raster data is read from the stream's current position to its end.
            var img = new Image(ImageDataFactory.Create(ReadFully(stream)));

            images.Add(new ImageStoredXObject(nameReference, img));

            return img;
        }

        internal static Image GetImageFromReference(string nameReference)
        {
            if (string.IsNullOrEmpty(nameReference))
            {
                return null;
            }

            Image image = Exist(nameReference);
            return image == null ? null : CopyImage(image);
        }

        internal static void SetImageToReference(string nameReference, Image image)
        {
            // No duplicate check: if the name already exists, the earlier image keeps being
            // returned.
            images.Add(new ImageStoredXObject(nameReference, image));
        }

        private static byte[] ReadFully(Stream input)
        {
            // Copies in 16 KiB chunks until Read returns 0.
            var buffer = new byte[16 * 1024];

            using (var ms = new MemoryStream())
            {
                int read;

                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }

                return ms.ToArray();
            }
        }

        /// <summary>
        /// Returns a new Image over the same XObject, so layout settings are not shared.
        /// </summary>
        private static Image CopyImage(Image image)
        {
            PdfXObject xObject = image.GetXObject();
            // SVG results wrap a form XObject and raster loads wrap an image XObject; any other
            // kind makes the cast throw.
            PdfFormXObject form = xObject as PdfFormXObject;
            if (form != null)
            {
                return new Image(form);
            }

            return new Image((PdfImageXObject)xObject);
        }

        private static Image Exist(string path)
        {
            foreach (ImageStoredXObject imageStoredXObject in images)
            {
                if (imageStoredXObject.IsEqual(path))
                {
                    return imageStoredXObject.GetImage();
                }
            }

            return null;
        }

        private static bool IsFileLocked(FileInfo file)
        {
            try
            {
                // FileShare.None makes the open fail while any other handle to the file is open.
                using (FileStream stream = file.Open(FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    stream.Close();
                }
            }
            catch (IOException)
            {
                //the file is unavailable because it is:
                //still being written to
                //or being processed by another thread
                //or does not exist (has already been processed)
                return true;
            }

            //file is not locked
            return false;
        }

        #endregion methods
    }

    /// <summary>
    /// Immutable pairing of a cache key with its loaded Image.
    /// </summary>
    internal class ImageStoredXObject
    {
        #region properties

        private readonly string path;
        private readonly Image image;

        #endregion properties

        #region constructor

        internal ImageStoredXObject(string path, Image image)
        {
            this.path = path;
            this.image = image;
        }
        #endregion constructor

        #region methods

        internal bool IsEqual(string inputPath)
        {
            // Ordinal, case-sensitive comparison, so paths that differ only in case are cached
            // separately.
            return inputPath == this.path;
        }

        internal Image GetImage()
        {
            return this.image;
        }

        #endregion methods
    }
}
