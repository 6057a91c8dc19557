/*
 * Stores company, user and project details as plain strings behind a fluent interface. Each setter
 * saves its argument unchanged and returns this so calls can be chained, and each getter returns
 * the stored value, which is null until set. Nothing is validated, and setting a field again
 * overwrites it. FileInformation reads the project number, project name, version, user initials
 * and checker from here and skips a row when the value is null or empty.
 */
using FluentPDF.Enum;

namespace FluentPDF.Settings.ProjectInformation
{
    internal class CompanyInformation : ICompanyInformation
    {
        private string companyName;
        private string companyAddress;
        private string companyZipCode;
        private string companyTown;
        private string companyWebsite;
        /// <summary>
        /// Stored as given; this class does not check that the path exists.
        /// </summary>
        private string companyLogoPath;
        private string userFullName;
        /// <summary>
        /// FileInformation uses this for its created-by row, showing the initials rather than the
        /// full name.
        /// </summary>
        private string userInitials;
        private string userEmail;
        private string companyPhoneNumber;
        /// <summary>
        /// Set through SetCheckedByUsed and read through GetCheckedByUsed; FileInformation shows it
        /// in the checked-by row.
        /// </summary>
        private string checkByUser;
        private string projectName;
        /// <summary>
        /// Read for FileInformation's id row, which appears only when this value is non-empty.
        /// </summary>
        private string projectNumber;
        /// <summary>
        /// Paired with SetFileVersion and GetVersion, whose names differ; FileInformation shows it
        /// in the version row.
        /// </summary>
        private string fileVersion;

        public ICompanyInformation SetCompanyName(string inputCompanyName)
        {
            companyName = inputCompanyName;
            return this;
        }

        public ICompanyInformation SetCompanyAddress(string inputCompanyAddress)
        {
            companyAddress = inputCompanyAddress;
            return this;
        }

        public ICompanyInformation SetCompanyZipCode(string inputCompanyZipCode)
        {
            companyZipCode = inputCompanyZipCode;
            return this;
        }

        public ICompanyInformation SetCompanyTown(string inputCompanyTown)
        {
            companyTown = inputCompanyTown;
            return this;
        }

        public ICompanyInformation SetCompanyWebsite(string inputCompanyWebsite)
        {
            companyWebsite = inputCompanyWebsite;
            return this;
        }

        public ICompanyInformation SetCompanyLogoPath(string inputCompanyLogoPath)
        {
            companyLogoPath = inputCompanyLogoPath;
            return this;
        }

        public ICompanyInformation SetUserFullName(string inputUserFullName)
        {
            userFullName = inputUserFullName;
            return this;
        }

        public ICompanyInformation SetUserInitials(string inputUserInitials)
        {
            userInitials = inputUserInitials;
            return this;
        }

        public ICompanyInformation SetUserEmail(string inputUserEmail)
        {
            userEmail = inputUserEmail;
            return this;
        }

        public ICompanyInformation SetCompanyPhoneNumber(string inputCompanyPhoneNumber)
        {
            companyPhoneNumber = inputCompanyPhoneNumber;
            return this;
        }

        public ICompanyInformation SetCheckedByUsed(string inputCheckByUser)
        {
            checkByUser = inputCheckByUser;
            return this;
        }

        public ICompanyInformation SetProjectName(string inputProjectName)
        {
            projectName = inputProjectName;
            return this;
        }

        public ICompanyInformation SetProjectNumber(string inputProjectNumber)
        {
            projectNumber = inputProjectNumber;
            return this;
        }

        /// <summary>
        /// Any string is accepted; the version is shown exactly as given, with no parsing.
        /// </summary>
        public ICompanyInformation SetFileVersion(string inputFileVersion)
        {
            fileVersion = inputFileVersion;
            return this;
        }

        public string GetCompanyName()
        {
            return companyName;
        }

        public string GetCompanyAddress()
        {
            return companyAddress;
        }

        public string GetCompanyZipCode()
        {
            return companyZipCode;
        }

        public string GetCompanyTown()
        {
            return companyTown;
        }

        public string GetCompanyWebsite()
        {
            return companyWebsite;
        }

        public string GetCompanyLogoPath()
        {
            return companyLogoPath;
        }

        public string GetUserFullName()
        {
            return userFullName;
        }

        public string GetUserInitials()
        {
            return userInitials;
        }

        public string GetUserEmail()
        {
            return userEmail;
        }

        public string GetCompanyPhoneNumber()
        {
            return companyPhoneNumber;
        }

        public string GetCheckedByUsed()
        {
            return checkByUser;
        }

        public string GetProjectName()
        {
            return projectName;
        }

        public string GetProjectNumber()
        {
            return projectNumber;
        }

        public string GetVersion()
        {
            return fileVersion;
        }
    }
}
