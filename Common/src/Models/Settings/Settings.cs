/*
 * Holds the user's choices as plain auto-properties behind ISettings, with no checks or change
 * notification; a reader gets whatever was last assigned.
 */
namespace Common.Models.Settings
{
    /// <summary>
    /// The user's settings, stored as JSON at the default settings path.
    /// </summary>
    public sealed class Settings : ISettings
    {
        /// <summary>
        /// Both flags start as false until they are set.
        /// </summary>
        public bool DarkTheme { get; set; }
        public bool ShortCutAndHelpersToolTip { get; set; }
        /// <summary>
        /// Every string property here starts as null, so readers must allow for null until a value
        /// is assigned.
        /// </summary>
        public string LanguageSelectedValue { get; set; }
        public string CompanyName { get; set; }
        public string CompanyAddress { get; set; }
        public string CompanyZipCode { get; set; }
        public string CompanyTown { get; set; }
        public string CompanyPhoneNumber { get; set; }
        public string CompanyWebsite { get; set; }
        public string CompanyLogoFilePath { get; set; }
        public string UserFullName { get; set; }
        public string UserInitials { get; set; }
        public string UserEmail { get; set; }
        public string UserPhoneNumber { get; set; }
        /// <summary>
        /// These three flags also start as false when not set.
        /// </summary>
        public bool OpenPdf { get; set; }
        public bool OpenExcel { get; set; }
        public bool OpenStruXML { get; set; }
    }
}
