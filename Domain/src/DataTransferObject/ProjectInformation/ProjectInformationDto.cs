/*
 * Carries the project's identity text, its source and checking user, and its design-code choices
 * (national annex, compression zone, redistribution, concrete fabrication, consequence class,
 * concrete strength classes and scope of checking).
 */
using System;
using Common.Enum;
using Domain.DataTransferObject.Enums;

namespace Domain.DataTransferObject.ProjectInformation
{
    public class ProjectInformationDto
    {
        public Guid Guid { get; set; }

        public String Name { get; set; }
        public String Number { get; set; }
        public String DocumentNumber { get; set; }

        public String Description { get; set; }
        public NationalAnnexEnum NationalAnnex { get; set; }

        public String SourceSoftware { get; set; }
        public String ControlledByUser { get; set; }

        public CompressionZoneEnum CompressionZone { get; set; }

        public RedistributionTypeEnum RedistributionTypeEnum { get; set; }

        public ConcreteFabricationEnum ConcreteFabricationSelectedValue { get; set; }

        public ConsequenceClassEnum ConsequenceClassSelectedValue { get; set; }

        public StrengthClassesForConcreteEnum StrengthClassesForConcreteSelectedValue { get; set; }

        public ScopeOfCheckingEnum ScopeOfCheckingSelectedValue { get; set; }
        /// <summary>
        /// ReadTime is a plain DateTime with no Kind or time zone set here; an unassigned value
        /// reads as DateTime.MinValue.
        /// </summary>
        public DateTime ReadTime { get; set; }
    }
}
