/*
 * Project identity and defaults as settable properties: a Guid, name, number, document number,
 * description and national annex.
 */
using System;
using Common.Enum;

namespace Common.Models.ProjectInformation {
    public interface IDefaultProjectInformation {

        #region | variables |

        Guid Guid { get; set; }
        string Name { get; set; }
        string Number { get; set; }
        string DocumentNumber { get; set; }
        string Description { get; set; }
        NationalAnnexEnum NationalAnnex { get; set; }

        #endregion

    }
}
