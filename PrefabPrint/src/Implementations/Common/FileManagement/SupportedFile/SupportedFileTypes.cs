/*
 * Declares the file types offered for import and for export. In both lists the only entry is the
 * .pfp format, listed as a summary file named Prefab.
 */
using System.Collections.Generic;
using Common.DataModels;
using Common.FileManagement.SupportedFile;
using Domain.Language.FileSupport;

namespace PrefabPrint.Implementations.Common.FileManagement.SupportedFile
{
    public class SupportedFileTypes : ISupportedFileTypes
    {
        private readonly FileSupportLanguage fileSupportLanguage = new FileSupportLanguage();

        /// <summary>
        /// Builds a new list on every call, so a caller changing the returned collection does not
        /// affect later calls.
        /// </summary>
        public IEnumerable<global::Common.FileManagement.SupportedFile.SupportedFile> Import()
        {
            return
                new List<global::Common.FileManagement.SupportedFile.SupportedFile>
                {
                    new global::Common.FileManagement.SupportedFile.SupportedFile
                    {
                        FileType = FileTypes.SummaryFiles,
                        Name = "Prefab",
                        Extensions = new List<string>
                        {
                            "pfp"
                        }
                    },
                };
        }

        /// <summary>
        /// Matches the Import list, so a file written with this entry can be read back through
        /// import.
        /// </summary>
        public IEnumerable<global::Common.FileManagement.SupportedFile.SupportedFile> Export()
        {
            return
                new List<global::Common.FileManagement.SupportedFile.SupportedFile>
                {
                    new global::Common.FileManagement.SupportedFile.SupportedFile
                    {
                        FileType = FileTypes.SummaryFiles,
                        Name = "Prefab",
                        Extensions = new List<string>
                        {
                            "pfp"
                        }
                    },
                };
        }

    }
}
