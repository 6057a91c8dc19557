/*
 * Builds a company details table through the PDF builder and its company settings. Create lays out
 * the columns, stores the table in a shared field, then appends the address, website and phone
 * groups in that order, each reading its values from the settings. The address group uses one icon
 * cell and one label cell that span several rows, while the website and phone groups each add one
 * three-cell row. Labels come from a translation helper built in the constructor from the same
 * builder.
 */
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Languages;
using FluentPDF.Table;

namespace FluentPDF.Predefined
{
    /// <summary>
    /// Builds a three-column table (icon, label, value) of the company details, skipping any row
    /// whose value is null or empty.
    /// </summary>
    public class CompanyInformation 
    {
        private readonly IPdfBuilder pdfBuilder;
        /// <summary>
        /// Set by Create; the private Add methods write into it, so they rely on Create having
        /// assigned it first.
        /// </summary>
        private ITableBuilder table;
        private readonly CompanyInformationTranslation companyInformationTranslation;

        public CompanyInformation(
            IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
            companyInformationTranslation = new CompanyInformationTranslation(pdfBuilder);
        }

        /// <summary>
        /// Each call builds a new table, replaces the stored one and returns it.
        /// </summary>
        public ITableBuilder Create()
        {
            // All three columns use width -1.
            table = pdfBuilder
                .Add
                .Table()
                .AddColumn()
                .Width(-1)
                .TextAlignment(HorizontalAlignment.Center)
                .AddColumn()
                .Width(-1)
                .TextAlignment(HorizontalAlignment.Left)
                .AddColumn()
                .Width(-1)
                .TextAlignment(HorizontalAlignment.Left)
                .Build();
            // The call order fixes the row order in the finished table: address lines, then
            // website, then phone.
            AddAddressInformation();
            AddCompanyWebsite();
            AddPhoneInformation();
            return table;
        }

        private void AddAddressInformation()
        {
            string companyName = pdfBuilder.Settings.CompanyInformation.GetCompanyName();
            string companyAddress = pdfBuilder.Settings.CompanyInformation.GetCompanyAddress();
            string zipCode = pdfBuilder.Settings.CompanyInformation.GetCompanyZipCode();
            string cityName = pdfBuilder.Settings.CompanyInformation.GetCompanyTown();
            // Built even when one part is empty, which leaves a leading or trailing space.
            string cityNameAndZipCode = zipCode + " " + cityName;
            // The row count must equal the number of value cells added below, since the icon and
            // label cells span that many rows.
            int numberOfRows = 0;
            if (!string.IsNullOrEmpty(companyName))
            {
                numberOfRows++;
            }
            if (!string.IsNullOrEmpty(companyAddress))
            {
                numberOfRows++;
            }
            // Zip code and city share one row, counted when either is present. Example: name "A",
            // address empty, zip "1234", city empty gives two rows, so the icon and label span two
            // rows and the value cells are "A" and "1234 ".
            if (!string.IsNullOrEmpty(zipCode) || !string.IsNullOrEmpty(cityName))
            {
                numberOfRows++;
            }

            // With no address data no cell is added, so the row span is never zero.
            if (numberOfRows==0)
            {
                return;
            }

            // The icon and label cells fill the first two columns for all spanned rows, so each
            // value cell added next lands in the third column of the following row.
            table
                .AddCell(pdfBuilder.Add.Images().FontAwesomeSolid().MapMarker().Build())
                .VerticalAlignment(VerticalAlignment.Top)
                .RowSpan(numberOfRows)
                .Build()
                .AddCell(companyInformationTranslation.GetAddress())
                .VerticalAlignment(VerticalAlignment.Top)
                .RowSpan(numberOfRows)
                .Build();

            if (!string.IsNullOrEmpty(companyName))
            {
                table.AddCell(companyName).Build();
            }

            if (!string.IsNullOrEmpty(companyAddress))
            {
                table.AddCell(companyAddress).Build();
            }

            if (!string.IsNullOrEmpty(zipCode) || !string.IsNullOrEmpty(cityName))
            {
                table.AddCell(cityNameAndZipCode).Build();
            }

        }

        private void AddPhoneInformation()
        {
            // A null or empty phone number skips the whole group, icon and label included.
            if (string.IsNullOrEmpty(pdfBuilder.Settings.CompanyInformation.GetCompanyPhoneNumber()))
            {
                return;
            }
            // Every cell added here is built.
            table
                .AddCell(
                    pdfBuilder.Add.Images().FontAwesomeSolid().Phone().Build())
                .Build()
                .AddCell(companyInformationTranslation.GetPhone())
                .Build()
                .AddCell(pdfBuilder.Settings.CompanyInformation.GetCompanyPhoneNumber())
                .Build();
        }

        private void AddCompanyWebsite()
        {
            string webStr = pdfBuilder.Settings.CompanyInformation.GetCompanyWebsite();
            if (string.IsNullOrEmpty(webStr))
            {
                return;
            }
            // Only the link target is adjusted; the shown text is read from the settings again
            // further down and is not changed.
            string webLink = webStr;
            // The length checks come first because IndexOf with a count longer than the string
            // throws.
            if (webLink.Length<4
                ||webLink.IndexOf("www.",0,4, System.StringComparison.Ordinal)!=0)
            {
                if (webLink.Length < 7
                    || webLink.IndexOf(
                        "http://",
                        0,
                        7,
                        System.StringComparison.Ordinal) != 0)
                {
                    if (webLink.Length < 8
                        || webLink.IndexOf(
                            "https://",
                            0,
                            8,
                            System.StringComparison.Ordinal) != 0)
                    {
                        webLink = "www." + webLink;
                    }
                }
            }
            // The website value is shown as hyperlinked text at footnote size, linking to the
            // adjusted address.
            table
                .AddCell(pdfBuilder.Add.Images().FontAwesomeSolid().Globe().Build())
                .Build()
                .AddCell(companyInformationTranslation.GetWebsite())
                .Build()
                .AddCell(
                    pdfBuilder
                        .Add
                        .Text(pdfBuilder.Settings.CompanyInformation.GetCompanyWebsite())
                        .Action.Hyperlink(webLink).TextStyle.Size(FontSize.Footnotesize).Return()
                        .Build())
                .Build();
        }
    }
}
