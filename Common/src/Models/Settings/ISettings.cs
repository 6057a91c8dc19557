/*
 * Groups the application settings as read-write properties. These are theme and tooltip flags, the
 * selected language as a string, company and user contact details as strings, and three flags for
 * opening PDF, Excel and StruXML files.
 */
namespace Common.Models.Settings {

    /// <summary>
    /// Class for handling settings
    /// </summary>
    public interface ISettings {

        #region | Style |

        /// <summary>
        /// The theme is held as a bool, so only dark or not dark can be expressed here.
        /// </summary>
        bool DarkTheme { get; set; }
        bool ShortCutAndHelpersToolTip { get; set; }

        #endregion

        #region | Language |

        /// <summary>
        /// Stored as a string, matching IDataServiceSettings.GetLanguage and UpdateLanguage.
        /// </summary>
        string LanguageSelectedValue { get; set; }
        #endregion

        #region | Company |

        string CompanyName { get; set; }
        string CompanyAddress { get; set; }
        string CompanyZipCode { get; set; }
        string CompanyTown { get; set; }
        string CompanyPhoneNumber { get; set; }
        string CompanyWebsite { get; set; }
        string CompanyLogoFilePath { get; set; }

        #endregion

        #region | User |

        string UserFullName { get; set; }
        string UserInitials { get; set; }
        string UserEmail { get; set; }
        string UserPhoneNumber { get; set; }

        #endregion

        bool OpenPdf { get; set; }
        bool OpenExcel { get; set; }
        bool OpenStruXML { get; set; }

    }

}
