/*
 * Loads the iText license key from an XML file embedded in this assembly's manifest resources. A
 * second helper opens a file of the same name from disk instead, resolving it from a folder four
 * levels above the assembly's location.
 */
using System.IO;
using System.Reflection;
using iText.License;

namespace FluentPDF
{
    public static class PdfITextLicense
    {
        public static void SetLicense()
        {
            var assembly = Assembly.GetExecutingAssembly();

            LicenseKey.LoadLicenseFile(assembly.GetManifestResourceStream("FluentPDF.Resources.itextkeyOEM.xml"));
        }

        private static Stream Developer()
        {
            var pathToFile = "\\Common\\FluentPDF\\Resources\\itextkeyOEM.xml";
            var pathApproot = Path.GetFullPath(Path.Combine(
                                                   Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
                                                   @"..\..\..\..\")) +
                              pathToFile;
            return new FileStream(pathApproot, FileMode.Open);
        }
    }
}
