/*
 * Builds a three-column summary table about the document from the builder's settings: an icon or
 * label cell, a translated caption and the value. Create makes the table, stores it in a field,
 * then calls the row helpers in a fixed order, which is the order the rows appear: project id,
 * project name, version, print date, creator initials, checker. Each helper reads one value from
 * the company information and skips its row when that value is null or empty, except the print
 * date row, which is always added. The helpers write to the stored table, so they work only after
 * Create has assigned it.
 */
using System;
using System.Globalization;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Languages;
using FluentPDF.Table;

namespace FluentPDF.Predefined
{
    public class FileInformation
    {
        private readonly IPdfBuilder pdfBuilder;
        /// <summary>
        /// Assigned by each call to Create; a second call replaces it, and the earlier table keeps
        /// the rows already added to it.
        /// </summary>
        private ITableBuilder table;
        /// <summary>
        /// Supplies the caption text for the middle column of every row.
        /// </summary>
        private readonly FileInformationTranslation fileInformationTranslation;

        public FileInformation(
            IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
            fileInformationTranslation = new FileInformationTranslation(pdfBuilder);
        }

        public ITableBuilder Create()
        {
            // The columns get width -1; the first is centered and the other two are left aligned.
            // Every row below adds exactly three cells, matching the three columns defined here.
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
            AddProjectInformation();
            AddVersion();
            AddPrintDate();
            AddUserInformation();
            AddControlledByInformation();
            return table;
        }

        /// <summary>
        /// The id and name rows are checked separately, so either can appear without the other.
        /// Unlike the later rows, the id row uses a bold text label instead of an icon, and both of
        /// these rows align their first cell to the top.
        /// </summary>
        private void AddProjectInformation()
        {
            string projectID = pdfBuilder.Settings.CompanyInformation.GetProjectNumber();
            string projectName = pdfBuilder.Settings.CompanyInformation.GetProjectName();

            if (!string.IsNullOrEmpty(projectID))
            {
                table
                    .AddCell(
                        pdfBuilder
                            .Add
                            .Text("Id")
                            .TextStyle
                            .Bold().Return().Build())
                    .VerticalAlignment(VerticalAlignment.Top)
                    .Build()
                    .AddCell(
                        fileInformationTranslation.GetProjectNumber())
                    .Build()
                    .AddCell(
                        projectID)
                    .Build();
            }
            if (!string.IsNullOrEmpty(projectName))
            {
                table
                    .AddCell(
                        pdfBuilder
                            .Add
                            .Images()
                            .FontAwesomeSolid()
                            .Tag().Build())
                    .VerticalAlignment(VerticalAlignment.Top)
                    .Build()
                    .AddCell(fileInformationTranslation.GetProjectName())
                    .Build()
                    .AddCell(
                        projectName)
                    .Build();
            }
        }

        private void AddVersion()
        {
            string fileVersion =
                pdfBuilder
                    .Settings
                    .CompanyInformation
                    .GetVersion();
            if (string.IsNullOrEmpty(fileVersion))
            {
                return;
            }
            table
                .AddCell(
                    pdfBuilder
                        .Add
                        .Images()
                        .FontAwesomeSolid()
                        .Hashtag()
                        .Build())
                .Build()
                .AddCell(
                    fileInformationTranslation.GetVersion())
                .Build()
                .AddCell(
                    fileVersion)
                .Build();
        }

        private void AddPrintDate()
        {
            string language =
                pdfBuilder
                    .Settings
                    .GetLanguage()
                    .ToString();
            // Turns the language enum name into a culture tag by splitting after the second
            // character: Languages.enGB gives "enGB", then "en" + "-" + "GB" = "en-GB". The name
            // therefore needs at least four characters, or Substring throws.
            string cultureString =
                language.Substring(0, 2)
                + "-"
                + language.Substring(2, 2);
            // Format "d" is the culture's short date pattern, applied to the current UTC date, so
            // near midnight it can differ from the local date.
            string printDate =
                DateTime
                    .UtcNow
                    .ToString(
                        "d",
                        CultureInfo.CreateSpecificCulture(cultureString));
            table.AddCell(
                    pdfBuilder
                        .Add
                        .Images()
                        .FontAwesomeSolid()
                        .CalendarAltSolid()
                        .Build())
                .Build()
                .AddCell(
                    fileInformationTranslation.GetDate())
                .Build()
                .AddCell(
                    printDate)
                .Build();
        }

        private void AddUserInformation()
        {
            string userInitials =
                pdfBuilder
                    .Settings
                    .CompanyInformation
                    .GetUserInitials();
            if (string.IsNullOrEmpty(userInitials))
            {
                return;
            }
            table
                .AddCell(
                    pdfBuilder
                        .Add
                        .Images()
                        .FontAwesomeSolid()
                        .UserAlt()
                        .Build())
                .Build()
                .AddCell(
                    fileInformationTranslation.GetCreatedBy())
                .Build()
                .AddCell(
                    userInitials)
                .Build();
        }

        private void AddControlledByInformation()
        {
            // Read through GetCheckedByUsed, the value stored by SetCheckedByUsed in the company
            // information.
            string controlledBy =
                pdfBuilder
                    .Settings
                    .CompanyInformation
                    .GetCheckedByUsed();
            if (string.IsNullOrEmpty(controlledBy))
            {
                return;
            }
            table
                .AddCell(
                    pdfBuilder
                        .Add
                        .Images()
                        .FontAwesomeSolid()
                        .UserCheck()
                        .Build())
                .Build()
                .AddCell(
                    fileInformationTranslation.GetCheckBy())
                .Build()
                .AddCell(
                    controlledBy)
                .Build();
        }
    }
}
