/*
 * Company, user and project details held as strings: each setter returns the same interface so
 * calls chain, and each getter reads one value back.
 */
namespace FluentPDF.Settings.ProjectInformation
{
    public interface ICompanyInformation
    {
        /// <summary>
        /// Setters return ICompanyInformation, so SetCompanyName(a).SetUserEmail(b) chains in one
        /// expression.
        /// </summary>
        ICompanyInformation SetCompanyName(string companyName);
        ICompanyInformation SetCompanyAddress(string companyAddress);
        ICompanyInformation SetCompanyZipCode(string companyZipCode);
        ICompanyInformation SetCompanyTown(string companyTown);
        ICompanyInformation SetCompanyWebsite(string companyWebsite);
        ICompanyInformation SetCompanyLogoPath(string companyLogoPath);
        ICompanyInformation SetUserFullName(string userFullName);
        ICompanyInformation SetUserInitials(string userInitials);
        ICompanyInformation SetUserEmail(string userEmail);
        ICompanyInformation SetCompanyPhoneNumber(string inputCompanyPhoneNumber);
        ICompanyInformation SetCheckedByUsed(string checkByUser);
        ICompanyInformation SetProjectName(string projectName);
        ICompanyInformation SetProjectNumber(string projectNumber);
        /// <summary>
        /// No getter is named GetFileVersion; GetVersion is the only version getter here.
        /// </summary>
        ICompanyInformation SetFileVersion(string fileVersion);

        /// <summary>
        /// Fourteen getters follow, one for each of the fourteen setters above, all parameterless
        /// and returning string.
        /// </summary>
        string GetCompanyName();
        string GetCompanyAddress();
        string GetCompanyZipCode();
        string GetCompanyTown();
        string GetCompanyWebsite();
        string GetCompanyLogoPath();
        string GetUserFullName();
        string GetUserInitials();
        string GetUserEmail();
        string GetCompanyPhoneNumber();
        string GetCheckedByUsed();
        string GetProjectName();
        string GetProjectNumber();
        string GetVersion();
    }
}
