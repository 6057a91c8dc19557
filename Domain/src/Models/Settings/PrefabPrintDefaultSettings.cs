/*
 * Holds prefab print defaults: CompressionZone starts as ElasticityClass, the flags start false,
 * and NationalAnnex and RedistributionTypeEnum start at their enums' zero values.
 */
using Common.Enum;

using Domain.DataTransferObject.Enums;
using Domain.Models.Settings.Print;

namespace Domain.Models.Settings
{
    public class PrefabPrintDefaultSettings
    {
        public CompressionZoneEnum CompressionZone { get; set; } = CompressionZoneEnum.ElasticityClass;

        /// <summary>
        /// Starts as a new instance, so it is non-null unless a caller assigns null.
        /// </summary>
        public PrefabPrintDefaultPrintSettings PrintSettings { get; set; } = new PrefabPrintDefaultPrintSettings();

        public bool IsPropertiesPinnedEyeshot { get; set; }

        public bool IsGeneralInformationExpandedEyeshot { get; set; }

        public bool IsGeometryInformationExpandedEyeshot { get; set; }

        public bool IsLocationExpandedEyeshot { get; set; }

        public bool IsMaterialExpandedEyeshot { get; set; }

        public NationalAnnexEnum NationalAnnex { get; set; }

        public RedistributionTypeEnum RedistributionTypeEnum { get; set; }
    }
}
