/*
 * Settings store holding nested print settings, a whole PrefabPrintDefaultSettings record, three
 * design enums and five boolean view flags. Every enum and flag has both a getter and a setter.
 * Save is separate from the setters and takes no arguments.
 */
using Common.Enum;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.ProjectInformation;
using Domain.Models.Settings;
using Domain.UnitOfWork.Repository.PrefabSettings.Print;

namespace Domain.UnitOfWork.Repository.PrefabSettings {
    public interface IPrefabSettingsRepository {
        IPrefabDefaultPrintSettingsRepositoryRepository PrintSettings { get; }

        void Save();

        /// <summary>
        /// The parameter is named otherProjectInformation but is typed PrefabPrintDefaultSettings,
        /// the same type GetAllOtherProjectInformation returns.
        /// </summary>
        void SetAllOtherProjectInformation(PrefabPrintDefaultSettings otherProjectInformation);

        PrefabPrintDefaultSettings GetAllOtherProjectInformation();
        
        /// <summary>
        /// CompressionZone, RedistributionType and NationalAnnex also appear on
        /// IOtherProjectInformationRepository; the two are separate contracts with their own
        /// setters.
        /// </summary>
        CompressionZoneEnum GetCompressionZone();
        RedistributionTypeEnum GetRedistributionType();
        NationalAnnexEnum GetNationalAnnex();
        bool GetIsPropertiesPinnedEyeshot();
        bool GetIsGeneralInformationExpandedEyeshot();
        bool GetIsLocationExpandedEyeshot();
        bool GetIsGeometryExpandedEyeshot();
        bool GetIsMaterialExpandedEyeshot();

        void SetIsPropertiesPinnedEyeshot(bool isPropertiesPinnedEyeshot);
        void SetIsGeneralInformationExpandedEyeshot(bool isGeneralInformationEyeshot);
        void SetIsGeometryExpandedEyeshot(bool isGeometryExpandedEyeshot);
        void SetIsLocationExpandedEyeshot(bool isLocationExpandedEyeshot);
        void SetCompressionZone(CompressionZoneEnum compressionZone);

        void SetRedistributionType(RedistributionTypeEnum redistributionType);
        void SetNationalAnnex(NationalAnnexEnum nationalAnnex);
        void SetIsMaterialExpandedEyeshot(bool isMaterialExpandedEyeshot);
    }
}
