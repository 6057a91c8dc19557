/*
 * Builds the front page of the PDF report. It sets the program version, tooltip and language
 * settings, waits for a view model to report its image built, and opens a portrait A4 page. It
 * then fills the builder's company and project settings and places the logo, the company table, an
 * optional 3D image, the project name and description, and the file information table.
 * DefineInformation must run before AddLogoToDocument, because the logo path and website are read
 * back from the builder's company settings that DefineInformation fills. The page header is
 * skipped for this page and built once all front-page content is placed.
 */
using Common.InversionOfControl;
using Common.InversionOfControl.Base;
using Common.Services.Settings;
using Domain.File.IO;
using PrefabPrint.Print.Dialog;
using FluentPDF.File;
using FluentPDF.Enum;
using System;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Print;
using Common.File.IO.Settings;

namespace PrefabPrint.Print.FrontPage
{
    public class CompanyInformation
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IFileLocations fileLocations;

        private readonly IUnitOfWork unitOfWork;

        private readonly IPrintTimeEstimation printTimeEstimation;

        private readonly IDataServiceSettings dataServiceSettings;

        private readonly IApplicationInformation applicationInformation;

        public CompanyInformation(IPdfBuilder pdfBuilder, IFileLocations fileLocations, IUnitOfWork unitOfWork,
            IPrintTimeEstimation printTimeEstimation, IDataServiceSettings dataServiceSettings, IApplicationInformation applicationInformation)
        {
            this.pdfBuilder = pdfBuilder;
            this.fileLocations = fileLocations;
            this.unitOfWork = unitOfWork;
            this.printTimeEstimation = printTimeEstimation;
            this.dataServiceSettings = dataServiceSettings;
            this.applicationInformation = applicationInformation;
        }

        public void AddToDocument()
        {
            // StartIteration here and Finish at the end of the method bracket the whole front-page
            // step for the print time estimate.
            printTimeEstimation.CompanyInformation().StartIteration();

            pdfBuilder.Settings
                .SetProgramVersion("PFP v: " + applicationInformation.Version)
                .SetPrintToolTips(unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip());

            // Runs before any page or content is added, and blocks this thread until the image is
            // reported built.
            CreateImage();

            pdfBuilder.Add.Page()
                .NewPage(PaperSize.A4)
                .IsPortrait();

            // Language is set after the page is opened and before DefineInformation fills the
            // company and project settings.
            SetLanguage();

            pdfBuilder.Settings.Section.SetMinimumSectionIndexLevel(SectionType.Section);
            pdfBuilder.Settings.Section.SetMinimumOpenBookMarkLevel(SectionType.Chapter);

            DefineInformation();

            // A top margin of 30 is in force while the front-page content is placed; it is raised
            // to 120 only after that content is added.
            pdfBuilder.Document.SetTopMargin(30);

            pdfBuilder.Settings.Header.SkipHeaderThisPage();

            pdfBuilder.Get.YCursorPositionPage();

            AddLogoToDocument();

            pdfBuilder.Get.CompanyInformationTable()
                .HorizontalAlignment(HorizontalAlignment.Right)
                .AddToDocumentHere();

            // The 3D image is added only when a path is set; a null or empty path skips it.
            if (!string.IsNullOrEmpty(fileLocations.EyeShot3DImage))
            {
                pdfBuilder.Add.Images()
                .ImageFromStream()
                .Path(fileLocations.EyeShot3DImage)
                .Height(95)
                .Width(130)
                .AddToDocumentHere();
            }

            // The name and description are printed only when the project has a name, so a
            // description without a name is not shown.
            if (!string.IsNullOrEmpty(unitOfWork.DefaultProjectInformationRepository.GetProjectName()))
            {
                // Moves the cursor to the absolute page position x 0, y 130, so the project title
                // is placed there whatever space the logo, table and image took.
                pdfBuilder.Set.CursorPositionPage(0, 130);

                pdfBuilder.Add.Text(unitOfWork.DefaultProjectInformationRepository.GetProjectName())
                    .TextStyle.Bold()
                    .Color(Color.DarkBlue)
                    .Size(FontSize.Large)
                    .Return()
                    .AddToDocumentHere();

                
                if (!string.IsNullOrEmpty(unitOfWork.DefaultProjectInformationRepository.GetProjectDescription()))
                {
                    pdfBuilder.Add.Text(unitOfWork.DefaultProjectInformationRepository.GetProjectDescription())
                        .AddToDocumentHere();
                }
            }

            // Resets the cursor to x 0, y 70 for the file table whether or not the project block
            // was drawn.
            pdfBuilder.Set.CursorPositionPage(0, 70);

            pdfBuilder.Get.FileInformationTable()
                .HorizontalAlignment(HorizontalAlignment.Left)
                .AddToDocumentHere();

            pdfBuilder.Document.SetTopMargin(120);

            // The header is built here, after this page has been marked to skip it.
            pdfBuilder.Settings.Header.Build();

            printTimeEstimation.CompanyInformation().Finish();
        }

        /// <summary>
        /// Polls the view model every 100 ms until IsImageBuild returns true, then waits another
        /// 100 ms. The loop has no time limit, so the calling thread is held for as long as the
        /// image is not reported built.
        /// </summary>
        private static void CreateImage()
        {
            var eyeshotVM = IoC.Get<PribeDex.Eyeshot_src.ViewModels.EyeshotVM>();


            IoC.Logger.Info("Image being created");

            while (!eyeshotVM.IsImageBuild())
            {
                System.Threading.Thread.Sleep(100);
            }

            // minor delay to wait until file is written
            System.Threading.Thread.Sleep(100);

            IoC.Logger.Info("Image created");
        }

        private void AddLogoToDocument()
        {
            var logoPath = pdfBuilder.Settings.CompanyInformation.GetCompanyLogoPath();

            // Without a logo path no logo table is added at all, so the website link is dropped as
            // well.
            if (string.IsNullOrEmpty(logoPath))
                return;

            var website = pdfBuilder.Settings.CompanyInformation.GetCompanyWebsite();
            if (!string.IsNullOrEmpty(website))
            {
                if (website.Length < 4 || website.IndexOf("www.", 0, 4, StringComparison.Ordinal) != 0)
                    if (website.Length < 7 || website.IndexOf("http://", 0, 7, StringComparison.Ordinal) != 0)
                        if (website.Length < 8 || website.IndexOf("https://", 0, 8, StringComparison.Ordinal) != 0)
                            website = "www." + website;
            }

            // The single-column table (width -1) holds the logo image, 50 wide and 40 high with a
            // left margin of 5. Clicking the image opens the normalized website, and the table is
            // right-aligned with a bottom margin of 5.
            pdfBuilder.Add
                .Table().AddColumn().Width(-1)
                .Build()
                .AddCell(pdfBuilder.Add.Images()
                    .ImageFromStream()
                    .Path(logoPath)
                    .Height(40)
                    .Width(50)
                    .SetMarginLeft(5)
                    .Action
                    .Hyperlink(website)
                    .Build())
                .Build()
                .HorizontalAlignment(HorizontalAlignment.Right)
                .SetMarginBottom(5)
                .AddToDocumentHere();
        }

        /// <summary>
        /// Copies user and company details from the data service settings, and project number, name
        /// and version from the repositories, into the builder's company information. It then sets
        /// from the print settings whether the header shows user information and the logo, and
        /// builds those header settings.
        /// </summary>
        private void DefineInformation()
        {
            pdfBuilder.Settings.CompanyInformation
                .SetUserFullName(dataServiceSettings.GetUserFullName())
                .SetUserEmail(dataServiceSettings.GetUserEmail())
                .SetCheckedByUsed(unitOfWork.OtherProjectInformationRepository.GetControlledByUser())
                .SetCompanyName(dataServiceSettings.GetCompanyName()) 
                .SetCompanyLogoPath(dataServiceSettings.GetCompanyLogoFilePath()) 
                .SetCompanyTown(dataServiceSettings.GetCompanyTown()) 
                .SetCompanyZipCode(dataServiceSettings.GetCompanyZipCode()) 
                .SetCompanyAddress(dataServiceSettings.GetCompanyAddress()) 
                .SetCompanyWebsite(dataServiceSettings.GetCompanyWebsite()) 
                .SetCompanyPhoneNumber(dataServiceSettings.GetCompanyPhoneNumber())
                .SetUserFullName(dataServiceSettings.GetUserFullName()) 
                .SetUserEmail(dataServiceSettings.GetUserEmail()) 
                .SetUserInitials(dataServiceSettings.GetUserInitials()) 
                .SetProjectNumber(unitOfWork.DefaultProjectInformationRepository.GetProjectNumber()) 
                .SetProjectName(unitOfWork.DefaultProjectInformationRepository.GetProjectName()) 
                .SetFileVersion(unitOfWork.DefaultProjectInformationRepository.GetVersionNumber());

            pdfBuilder.Settings.Header
                .UserInformationVisible(unitOfWork.PrintSettingsRepository.GetPrintUserInformation())
                .CompanyLogoIsVisible(unitOfWork.PrintSettingsRepository.GetPrintCompanyLogo())
                .Build();
        }

        /// <summary>
        /// Reads the selected language from the database settings; a null or empty value falls back
        /// to enGB.
        /// </summary>
        private void SetLanguage()
        {
            var language = IoC.Get<DatabaseSettings>().GetSettings().LanguageSelectedValue;

            if(string.IsNullOrEmpty(language))
            {
                pdfBuilder.Settings.SetLanguage(Languages.enGB);
                return;
            }

            // Removing the hyphens turns a value such as "en-GB" into "enGB", the form used by the
            // Languages member names.
            Enum.TryParse(language.Replace("-", ""), out Languages languageEnumValue);

            pdfBuilder.Settings.SetLanguage(languageEnumValue);
        }
    }
}
