/*
 * Describes one supported file type and turns its extensions into a file-dialog pattern.
 */
using System.Collections.Generic;
using Common.DataModels;

namespace Common.FileManagement.SupportedFile
{
    public sealed class SupportedFile
    {
        public FileTypes FileType { get; set; }
        public string Name { get; set; }
        public List<string> Extensions { get; set; } = new List<string>();

        /// <summary>
        /// Each extension becomes "*.ext;", so ["txt", "csv"] gives "*.txt;*.csv;" with a trailing
        /// semicolon, and an empty list gives an empty string.
        /// </summary>
        public string SupportedExtensionToStringFilterConverter()
        {
            var description = "";
            foreach (var ext in this.Extensions)
            {
                description += "*." + ext + ";";
            }
            return description;
        }
    }
}
