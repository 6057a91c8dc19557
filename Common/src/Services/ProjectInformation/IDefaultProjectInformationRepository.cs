/*
 * Stores default project information. It can be read or updated all at once through
 * IDefaultProjectInformation, or one field at a time through Get and Update pairs. The full update
 * also takes an isSameFile flag.
 */
using Common.Enum;
using Common.Models.ProjectInformation;

namespace Common.Services.ProjectInformation {

    public interface IDefaultProjectInformationRepository {

        #region | Interface |

        #region | Save api |

        void UpdateAllDefaultProjectInformation(IDefaultProjectInformation defaultProjectInformation, bool isSameFile);

        #endregion

        #region | Load api |

        IDefaultProjectInformation GetAllDefaultProjectInformation();
        string GetProjectName();
        string GetProjectNumber();
        string GetVersionNumber();
        string GetProjectDescription();
        NationalAnnexEnum GetNationalAnnex();

        #endregion

        #region | Update api |

        void UpdateProjectName(string projectName);
        void UpdateProjectNumber(string projectNumber);
        /// <summary>
        /// The parameter is named documentNumber, matching the model's DocumentNumber property,
        /// although the method names say version number.
        /// </summary>
        void UpdateVersionNumber(string documentNumber);
        void UpdateProjectDescription(string projectDescription);
        void UpdateNationalAnnex(NationalAnnexEnum nationalAnnex);

        #endregion

        #endregion

    }

}
