/*
 * Declares the project-level settings kept with a model: the source application and user, a group
 * of design choices each held as an enum value, and the time the project data was read in.
 */
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.ProjectInformation;
using Common.Enum;
using System;

namespace Domain.Models.Dimension.ProjectInformation
{
    public interface IOtherProjectInformation : IModel
    {
        #region Properties

        /// <summary>
        /// Name of the application the model was imported from.
        /// </summary>
        string SourceSoftware { get; set; }
        string ControlledByUser { get; set; }
        /// <summary>
        /// Each enum-typed property from here to ScopeOfCheckingSelectedValue holds one selected
        /// option, and its allowed values are set by its enum type, not by this interface.
        /// </summary>
        CompressionZoneEnum CompressionZone { get; set; }
        RedistributionTypeEnum RedistributionTypeEnum { get; set; }
        NationalAnnexEnum NationalAnnex { get; set; }
        ConcreteFabricationEnum ConcreteFabricationSelectedValue { get; set; }
        ConsequenceClassEnum ConsequenceClassSelectedValue { get; set; }
        StrengthClassesForConcreteEnum StrengthClassesForConcreteSelectedValue { get; set; }
        ScopeOfCheckingEnum ScopeOfCheckingSelectedValue { get; set; }
        /// <summary>
        /// When the project data was read in.
        /// </summary>
        DateTime ReadTime { get; set; }

        #endregion
    }
}
