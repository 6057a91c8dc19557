/*
 * Field-by-field access to one project-wide IOtherProjectInformation record. Each single-field Get
 * has a matching Set. The whole record is written through UpdateAllOtherProjectInformation and
 * read back with GetAllOtherProjectInformation. IsPlasticOptimized has no setter here.
 */
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.ProjectInformation;
using System;
using Common.Enum;

namespace Domain.UnitOfWork.Repository {
    public interface IOtherProjectInformationRepository {
        /// <summary>
        /// isSameFile defaults to false when omitted, while
        /// IPrintSettingsRepository.SetAllPrintSettings takes the same flag with no default.
        /// </summary>
        void UpdateAllOtherProjectInformation(IOtherProjectInformation otherProjectInformation, bool isSameFile = false);

        bool IsPlasticOptimized();

        #region Get

        IOtherProjectInformation GetAllOtherProjectInformation();
        Guid GetGuid();
        string GetSourceSoftware();
        string GetControlledByUser();
        CompressionZoneEnum GetCompressionZoneEnum();
        RedistributionTypeEnum GetRedistributionType();
        NationalAnnexEnum GetNationalAnnex();
        DateTime GetReadTime();

        #endregion Get

        #region Set

        void SetGuid(Guid guid);
        void SetSourceSoftware(string sourceSoftware);
        void SetControlledByUser(string controlledByUser);
        void SetCompressionZone(CompressionZoneEnum compressionZone);
        void SetNationalAnnex(NationalAnnexEnum nationalAnnexEnum);
        void SetRedistributionType(RedistributionTypeEnum redistributionType);
        void SetReadTime(DateTime readTime);

        #endregion Set
    }
}
