/*
 * Gives the localised words for a page label of the form page x of y. Unlike the other translation
 * classes, it keeps the builder and reads the language on every call, so it follows a language
 * changed after construction. Unknown languages throw ArgumentOutOfRangeException.
 */
using FluentPDF.Enum;
using FluentPDF.File;
using System;

namespace FluentPDF.Languages
{
    using Languages = FluentPDF.Enum.Languages;

    internal class HeaderTranslation
    {
        private readonly IPdfBuilder pdfBuilder;

        internal HeaderTranslation(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        internal string GetPage()
        {
            // For example, daDK gives "Side" here and "af" from GetOf.
            switch (pdfBuilder.Settings.GetLanguage())
            {
                case Languages.daDK:
                    return "Side";
                case Languages.enGB:
                    return "Page";
                case Languages.svSE:
                    return "Sida";
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        internal string GetOf()
        {
            switch (pdfBuilder.Settings.GetLanguage())
            {
                case Languages.daDK:
                    return "af";
                case Languages.enGB:
                    return "of";
                case Languages.svSE:
                    return "av";
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
