/*
 * Supplies the Danish, English or Swedish label for the address, phone and website fields of
 * company information. The language is read once from the builder's settings in the constructor,
 * so a language change made after construction is not picked up. Every getter throws
 * ArgumentOutOfRangeException for a language without a case.
 */
using FluentPDF.Enum;
using FluentPDF.File;
using System;

namespace FluentPDF.Languages
{
    using Languages = FluentPDF.Enum.Languages;

    internal class CompanyInformationTranslation
    {
        private readonly Languages language;

        internal CompanyInformationTranslation(IPdfBuilder pdfBuilder)
        {
            // Read once here; HeaderTranslation instead rereads the settings on each call.
            language = pdfBuilder.Settings.GetLanguage();
        }

        internal string GetAddress()
        {
            switch (language)
            {
                case Languages.daDK:
                    // All three getters share this switch layout, so supporting another language
                    // means adding a case to each of them.
                    return "Adresse";
                case Languages.enGB:
                    return "Address";
                case Languages.svSE:
                    return "Adress";
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        internal string GetPhone()
        {
            switch (language)
            {
                case Languages.daDK:
                    return "Telefon";
                case Languages.enGB:
                    return "Phone";
                case Languages.svSE:
                    return "Telefon";
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        internal string GetWebsite()
        {
            switch (language)
            {
                case Languages.daDK:
                    return "Hjemmeside";
                case Languages.enGB:
                    return "Website";
                case Languages.svSE:
                    return "Webbplats";
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
