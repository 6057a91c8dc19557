/*
 * Reads one value from an INI-format file through the Windows GetPrivateProfileString call,
 * returning the given default when the section or key is missing.
 */
using System.Text;
using System.Runtime.InteropServices;

namespace PrefabPrint.Converters.FEMDesignResults
{
    public class INIClass
    {
        /// <summary>
        /// Buffer size in characters; the call truncates longer values to fit.
        /// </summary>
        public static int capacity = 512;

        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        static extern int GetPrivateProfileString(string section, string key, string defaultValue, StringBuilder value, int size, string filePath);

        public static string ReadValue(string section, string key, string filePath, string defaultValue = "")
        {
            StringBuilder temp = new StringBuilder(capacity);
            // The call fills temp in place, and its return value is not used.
            GetPrivateProfileString(section, key, defaultValue, temp, temp.Capacity, filePath);
            return temp.ToString();
        }
    }
}
