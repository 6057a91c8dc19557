/*
 * Supplies localised labels for a file information block, such as project, date, author and
 * checker fields. The language is taken from the builder's settings when the object is
 * constructed. Each getter switches on that stored value and throws ArgumentOutOfRangeException
 * for a language it has no case for.
 */
using FluentPDF.Enum;
using FluentPDF.File;
using System;

namespace FluentPDF.Languages
{
    using Languages = FluentPDF.Enum.Languages;

    internal class FileInformationTranslation
    {
        private readonly Languages language;

        internal FileInformationTranslation(IPdfBuilder pdfBuilder)
        {
            // Read only here; later changes to the document language do not reach an existing
            // instance.
            language = pdfBuilder.Settings.GetLanguage();
        }

        /// <summary>
        /// Leaves language at the enum's default value, so the getters answer in whichever language
        /// that value maps to, or throw if it has no case.
        /// </summary>
        public FileInformationTranslation()
        {
        }

        /// <summary>
        /// Every getter has the same three cases; adding a language means adding it to each switch
        /// in this class.
        /// </summary>
        internal string GetProjectNumber()
        {
            switch (language)
            {
                case Languages.daDK:
                    return "Projektnummer";
                case Languages.enGB:
                    return "Project number";
                case Languages.svSE:
                    return "";
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        internal string GetProjectName()
        {
            switch (language)
            {
                case Languages.daDK:
                    return "Projektnavn";
                case Languages.enGB:
                    return "Project name";
                case Languages.svSE:
                    return "";
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        internal string GetDate()
        {
            switch (language)
            {
                case Languages.daDK:
                    return "Dato";
                case Languages.enGB:
                    return "Date";
                case Languages.svSE:
                    return "";
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        internal string GetVersion()
        {
            switch (language)
            {
                case Languages.daDK:
                    // Danish and English use the same word for this label.
                    return "Version";
                case Languages.enGB:
                    return "Version";
                case Languages.svSE:
                    return "";
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Unlike several getters above, this and the next label have text for all three languages.
        /// </summary>
        internal string GetCreatedBy()
        {
            switch (language)
            {
                case Languages.daDK:
                    return "Udarbejdet af";
                case Languages.enGB:
                    return "Created by";
                case Languages.svSE:
                    return "Skapad av";
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        internal string GetCheckBy()
        {
            switch (language)
            {
                case Languages.daDK:
                    return "Kontrolleret af";
                case Languages.enGB:
                    return "Controlled by";
                case Languages.svSE:
                    return "Kontrollerad av";
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        internal string GetMaximumValues()
        {
            switch (language)
            {
                case Languages.daDK:
                    return "Maksimale værdier";
                case Languages.enGB:
                    return "Maximum values";
                case Languages.svSE:
                    return "";
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
