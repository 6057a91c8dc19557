/*
 * Loads six fonts for PDF output. Each font is copied once from a resource embedded in the
 * assembly into a folder under the user's Documents directory, and an iText font is then created
 * from that file. AddFontsToDocument must run before any static font field is read, because it
 * sets the folder path that CreateFontFile relies on and assigns every field.
 */
using System;
using System.IO;
using System.Reflection;
using iText.Kernel.Font;

namespace FluentPDF.Common
{
    public class Fonts
    {
        private static string directoryPath;

        internal static iText.Kernel.Font.PdfFont FontAwesomeRegular;
        internal static iText.Kernel.Font.PdfFont FontAwesomeSolid;
        internal static iText.Kernel.Font.PdfFont FontAwesomeBrands;
        internal static iText.Kernel.Font.PdfFont ModernUIIcons;

        public static iText.Kernel.Font.PdfFont Math;
        public static iText.Kernel.Font.PdfFont Regular;
        internal static void AddFontsToDocument()
        {
            directoryPath = Environment.ExpandEnvironmentVariables("%USERPROFILE%\\Documents\\Pribedex\\PrefabPrint\\Fonts");

            // Create the directory if it does not exist
           System.IO.Directory.CreateDirectory(directoryPath);

            // Create fonts file if it doesnt exit
            // first load from Embedded Resources
            // write the fonts to user disk
            // import it
            FontAwesomeRegular = CreateFontFile("Font Awesome 5 Free-Regular-400.otf");
            FontAwesomeSolid = CreateFontFile("Font Awesome 5 Free-Solid-900.otf");
            FontAwesomeBrands = CreateFontFile("Font Awesome 5 Brands-Regular-400.otf");
            ModernUIIcons = CreateFontFile("Modern-UI-Icons---Drawing.ttf");
            Math = CreateFontFile("StruMathCM.ttf");
            Regular = CreateFontFile("StruCM.ttf");



        }

        /// <summary>
        /// Returns a font embedded in the PDF (the third argument is true) with Identity-H
        /// encoding, which addresses glyphs by two-byte identifiers rather than a single-byte code
        /// page.
        /// </summary>
        private static iText.Kernel.Font.PdfFont CreateFontFile(string fontName)
        {
            // See if the file exists
            string fontFile = $"{directoryPath}/{fontName}";
            // A file already on disk is loaded as it is and is never compared with or refreshed
            // from the embedded resource.
            if (!System.IO.File.Exists(fontFile))
            {
                // Load from Embedded Resources
                var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream($"FluentPDF.Resources.Fonts.{fontName}");
                // Write the fonts to user disk
                using (Stream destination = System.IO.File.Create(fontFile))
                    CopyStream(stream, destination);

                stream?.Dispose();
            }

            // Import the fonts
            return PdfFontFactory.CreateFont(fontFile, "Identity-H", true);
        }

        private static void CopyStream(Stream input, Stream output)
        {
            // Copies in 8 KB chunks until Read returns 0 at the end of input. Only bytesRead bytes
            // are written, so a final short chunk, such as 100 bytes, adds no leftover buffer
            // contents.
            byte[] buffer = new byte[8192];
            int bytesRead;
            while ((bytesRead = input.Read(buffer, 0, buffer.Length)) > 0)
            {
                output.Write(buffer, 0, bytesRead);
            }
        }
    }
}
