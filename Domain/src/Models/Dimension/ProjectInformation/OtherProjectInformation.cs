using System;
using Common.Enum;
using Domain.DataTransferObject.Enums;

namespace Domain.Models.Dimension.ProjectInformation
{
    /// <summary>
    /// The project details that the default project information does not carry: where the model
    /// came from, who checks it, and its design settings. Unset enums keep their zero member.
    /// </summary>
    public class OtherProjectInformation : IOtherProjectInformation
    {
        public Guid Guid { get; set; }
        public string SourceSoftware { get; set; }
        public string ControlledByUser { get; set; }
        public CompressionZoneEnum CompressionZone { get; set; }
        public RedistributionTypeEnum RedistributionTypeEnum { get; set; }
        public NationalAnnexEnum NationalAnnex { get; set; }
        public ConcreteFabricationEnum ConcreteFabricationSelectedValue { get; set; }
        public ConsequenceClassEnum ConsequenceClassSelectedValue { get; set; }
        public StrengthClassesForConcreteEnum StrengthClassesForConcreteSelectedValue { get; set; }
        public ScopeOfCheckingEnum ScopeOfCheckingSelectedValue { get; set; }
        public DateTime ReadTime { get; set; }
    }
}
