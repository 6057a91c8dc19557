/*
 * Keeps the project's prefab settings in one in-memory object and writes them to the settings
 * database only after a setter has changed a value. The constructor loads the stored settings, and
 * every getter and setter acts on that object. Each setter raises a dirty flag only when the new
 * value differs, and Save writes the object and clears the flag. Print settings sit in a separate
 * repository built on the same database, and Save here does not write them.
 */
using Common.Enum;
using Domain.DataTransferObject.Enums;
using Domain.File.IO;
using Domain.Models.Settings;
using Domain.UnitOfWork.Repository.PrefabSettings;
using Domain.UnitOfWork.Repository.PrefabSettings.Print;
using PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.ElementTypes.PrefabSettings.Print;

namespace PrefabPrint.Implementations.Domain.UnitOfWork.Repositories
{
    public class PrefabSettingsRepository : IPrefabSettingsRepository
    {
        #region Fields

        private readonly IDatabasePrefabSettings database  ;
        /// <summary>
        /// The object every getter and setter acts on. SetAllOtherProjectInformation replaces it as
        /// a whole.
        /// </summary>
        private PrefabPrintDefaultSettings settings;
        /// <summary>
        /// Dirty flag. Setters raise it on a real change and only Save clears it, so setting a
        /// value back to its original still leaves it raised.
        /// </summary>
        private bool settingsChanged;

        #endregion

        #region Constructor

        public PrefabSettingsRepository(IDatabasePrefabSettings database)
        {
            this.database = database;
            // Gives settings a default object first. The next line replaces it with what the
            // database returns.
            SetAllOtherProjectInformation(null);
            settings = database.GetSettings();
            PrintSettings = new PrefabDefaultPrintSettingsRepositoryRepository(database);
            // Cleared last so that loading does not count as a change.
            settingsChanged = false;
        }

        #endregion

        #region Public Properties


        public IPrefabDefaultPrintSettingsRepositoryRepository PrintSettings { get; }

        #endregion

        #region Public Methods

        public void Save()
        {
            // With nothing changed, no database write happens.
            if (!settingsChanged)
            {
                return;
            }

            database.Save(settings);
            settingsChanged = false;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// A null argument becomes a new default settings object. The dirty flag is not raised
        /// here, so a replaced object is written only if Save runs after some setter changes a
        /// value.
        /// </summary>
        public void SetAllOtherProjectInformation(PrefabPrintDefaultSettings prefabPrintDefaultSettings)
        {
            if (prefabPrintDefaultSettings == null)
            {
                prefabPrintDefaultSettings = new PrefabPrintDefaultSettings();
            }

            settings = prefabPrintDefaultSettings;
        }

        /// <summary>
        /// Returns a new object carrying only the properties-pinned value. Its other members keep
        /// what a newly built PrefabPrintDefaultSettings holds, not the current settings.
        /// </summary>
        public PrefabPrintDefaultSettings GetAllOtherProjectInformation()
        {
            return new PrefabPrintDefaultSettings
            {
                IsPropertiesPinnedEyeshot = GetIsPropertiesPinnedEyeshot()
            };
        }

        #endregion

        #region Public Methods

        public CompressionZoneEnum GetCompressionZone()
        {
            return settings.CompressionZone;
        }

        public RedistributionTypeEnum GetRedistributionType()
        {
            return settings.RedistributionTypeEnum;
        }

        public NationalAnnexEnum GetNationalAnnex()
        {
            return settings.NationalAnnex;
        }


        public bool GetIsPropertiesPinnedEyeshot()
        {
            return settings.IsPropertiesPinnedEyeshot;
        }

        public bool GetIsGeneralInformationExpandedEyeshot()
        {
            return settings.IsGeneralInformationExpandedEyeshot;
        }

        public bool GetIsLocationExpandedEyeshot()
        {
            return settings.IsLocationExpandedEyeshot;
        }

        public bool GetIsGeometryExpandedEyeshot()
        {
            return settings.IsGeometryInformationExpandedEyeshot;
        }

        public bool GetIsMaterialExpandedEyeshot()
        {
            return settings.IsMaterialExpandedEyeshot;
        }

        public void SetIsPropertiesPinnedEyeshot(bool isPropertiesPinnedEyeshot)
        {
            // Every setter here follows the same pattern: it raises the flag only when the value
            // differs, then assigns the value either way.
            if (isPropertiesPinnedEyeshot != settings.IsPropertiesPinnedEyeshot)
            {
                settingsChanged = true;
            }

            settings.IsPropertiesPinnedEyeshot = isPropertiesPinnedEyeshot;
        }

        public void SetIsGeneralInformationExpandedEyeshot(bool isGeneralInformationEyeshot)
        {
            if (isGeneralInformationEyeshot != settings.IsGeneralInformationExpandedEyeshot)
            {
                settingsChanged = true;
            }

            settings.IsGeneralInformationExpandedEyeshot = isGeneralInformationEyeshot;
        }

        public void SetIsGeometryExpandedEyeshot(bool isGeometryExpandedEyeshot)
        {
            if (isGeometryExpandedEyeshot != settings.IsGeometryInformationExpandedEyeshot)
            {
                settingsChanged = true;
            }

            settings.IsGeometryInformationExpandedEyeshot = isGeometryExpandedEyeshot;
        }

        public void SetIsLocationExpandedEyeshot(bool isLocationExpandedEyeshot)
        {
            if (isLocationExpandedEyeshot != settings.IsLocationExpandedEyeshot)
            {
                settingsChanged = true;
            }

            settings.IsLocationExpandedEyeshot = isLocationExpandedEyeshot;
        }

        public void SetCompressionZone(CompressionZoneEnum compressionZone)
        {
            if (compressionZone != settings.CompressionZone)
            {
                settingsChanged = true;
            }

            settings.CompressionZone = compressionZone;
        }

        public void SetRedistributionType(RedistributionTypeEnum redistributionType)
        {
            if (redistributionType != settings.RedistributionTypeEnum)
            {
                settingsChanged = true;
            }

            settings.RedistributionTypeEnum = redistributionType;
        }

        public void SetNationalAnnex(NationalAnnexEnum nationalAnnex)
        {
            if (nationalAnnex != settings.NationalAnnex)
            {
                settingsChanged = true;
            }

            settings.NationalAnnex = nationalAnnex;
        }

        public void SetIsMaterialExpandedEyeshot(bool isMaterialExpandedEyeshot)
        {
            if (isMaterialExpandedEyeshot != settings.IsMaterialExpandedEyeshot)
            {
                settingsChanged = true;
            }

            settings.IsMaterialExpandedEyeshot = isMaterialExpandedEyeshot;
        }

        #endregion
    }
}
