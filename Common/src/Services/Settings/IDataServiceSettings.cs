/*
 * Reads and writes the settings one value at a time through Get and Update pairs. These cover the
 * dark theme flag, tooltip visibility, the language string, flags for opening PDF, Excel and
 * StruXML output, company and user contact strings, and a list of recent files. Save is a separate
 * call that takes no arguments and is declared beside the language pair.
 */
using System.Collections.Generic;
using Common.InversionOfControl.FluentAPI;
using Common.Models.RecentFiles;

namespace Common.Services.Settings {
    /// <summary>
    /// Interface for all the settings in the application
    /// </summary>
    /// Theme
    /// ShortCutAndHelpersToolTip
    /// Language
    /// CompanyName
    /// CompanyAddress
    /// CompanyZipCode
    /// CompanyTown
    /// CompanyPhoneNumber
    /// CompanyWebsite
    /// CompanyLogoFilePath
    /// UserFullName
    /// UserInitials
    /// UserEmail
    /// UserPhoneNumber
    /// OpenPdf
    /// OpenExcel
    /// OpenStruXML    
    public interface IDataServiceSettings {


        #region | Style |

        #region | Theme |

        /// <summary>
        /// The theme comes back as a bool, which matches the darkTheme flag given to UpdateTheme,
        /// not a Theme value.
        /// </summary>
        bool GetTheme();
        void UpdateTheme(bool darkTheme);

        #endregion


        #region | ShortCutAndHelpersToolTip |

        bool GetShortCutAndHelpersToolTip();
        void UpdateShortCutAndHelpersToolTip(bool shortCutAndHelpersToolTip);

        #endregion

        #endregion

        #region | Language |

            #region | Language |

            /// <summary>
            /// Language is passed as a plain string, in the same form as
            /// ISettings.LanguageSelectedValue.
            /// </summary>
            string GetLanguage();
            void UpdateLanguage(string language);

            #endregion

        void Save();

        #endregion

        #region | CompanyInformation |

            #region | Open |

            /// <summary>
            /// In this group Update is listed before Get. Each pair stores one bool per file type,
            /// matching by name the OpenPdf, OpenExcel and OpenStruXML settings.
            /// </summary>
            void UpdateOpenPdf(bool openPdf);
            bool GetOpenPdf();
            void UpdateOpenExcel(bool openExcel);
            bool GetOpenExcel();
            void UpdateOpenStruXML(bool openStruXML);
            bool GetOpenStruXML();

            #endregion

            #region | Company |

            #region | Name |

            /// <summary>
            /// Each company pair takes and returns a plain string; the signatures express no format
            /// or validation.
            /// </summary>
            string GetCompanyName();
            void UpdateCompanyName(string companyName);

            #endregion

            #region | Address |

            string GetCompanyAddress();
            void UpdateCompanyAddress(string companyAddress);

            #endregion

            #region | ZipCode |

            string GetCompanyZipCode();
            void UpdateCompanyZipCode(string companyZipCode);

            #endregion

            #region | Town |

            string GetCompanyTown();
            void UpdateCompanyTown(string companyTown);

            #endregion

            #region | Phone |

            string GetCompanyPhoneNumber();
            void UpdateCompanyPhoneNumber(string companyPhoneNumber);

            #endregion

            #region | Website |

            string GetCompanyWebsite();
            void UpdateCompanyWebsite(string companyWebsite);

            #endregion

            #region | LogoFilePath |

            /// <summary>
            /// The logo is stored as a file path string, not as image data.
            /// </summary>
            string GetCompanyLogoFilePath();
            void UpdateCompanyLogoFilePath(string companyLogoFilePath);

            #endregion

            #endregion

            #region | User |

            #region | FullName |

            /// <summary>
            /// The user pairs follow the same string Get and Update pattern as the company pairs.
            /// </summary>
            string GetUserFullName();
            void UpdateUserFullName(string userFullName);

            #endregion

            #region | Initials |

            string GetUserInitials();
            void UpdateUserInitials(string userInitials);

            #endregion

            #region | Email |

            string GetUserEmail();
            void UpdateUserEmail(string userEmail);

            #endregion

            #region | PhoneNumber |

            string GetUserPhoneNumber();
            void UpdateUserPhoneNumber(string userPhoneNumber);

            #endregion

            #endregion

        #endregion

        #region | RecentFiles |

        /// <summary>
        /// GetRecentFiles returns RecentFile entries. AddRecentFile returns a bool result, while
        /// RemoveRecentFile returns nothing.
        /// </summary>
        IEnumerable<RecentFile> GetRecentFiles();
        bool AddRecentFile(string filePath);
        void RemoveRecentFile(string filePath);

        #endregion

    }

}
