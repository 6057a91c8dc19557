// Stands in for iText 7's licence loader (not served here). The backend it hands on to is LGPL and
// takes no key, so nothing is read, checked or unlocked here.
using System.IO;

namespace iText.License
{
    public static class LicenseKey
    {
        /// <summary>Does nothing: no key is read and nothing is unlocked.</summary>
        public static void LoadLicenseFile(Stream licenseFile)
        {
        }
    }
}
