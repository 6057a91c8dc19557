/*
 * Holds one set of project settings (Guid, source software, controlling user, compression zone,
 * national annex, redistribution type, read time) in fields, loaded in bulk from an
 * IOtherProjectInformation and handed back as a fresh snapshot. UpdateAllOtherProjectInformation
 * copies the values in, the getters and setters touch single fields, and
 * GetAllOtherProjectInformation rebuilds an object from the getters. Setting the redistribution
 * type is more than a field write: it rebinds the plastic optimization dialog and model services
 * in the shared IoC kernel, so this repository also decides which optimization mode the rest of
 * the program resolves.
 */
using System;
using Common.InversionOfControl.Base;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension;
using Domain.Models.Dimension.ProjectInformation;
using Domain.UnitOfWork.Repository;
using Ninject;
using PrefabPrint.PlasticOptimization.Dialog;
using PrefabPrint.PlasticOptimization.OptimizationModes;
using Common.Enum;

namespace PrefabPrint.Implementations.Domain.UnitOfWork.Repositories
{
    public class OtherProjectInformationRepository : IOtherProjectInformationRepository
    {
        protected Guid Guid;
        protected string SourceSoftware;
        protected DateTime ReadTime;
        protected string ControlledByUser;

        protected CompressionZoneEnum CompressionZone;

        protected NationalAnnexEnum NationalAnnex;

        protected RedistributionTypeEnum RedistributionType;

        /// <summary>
        /// Passing null loads the defaults of a new OtherProjectInformation, so the fields are
        /// filled and SetRedistributionType runs with the default's value, which may rebind the IoC
        /// kernel at construction.
        /// </summary>
        public OtherProjectInformationRepository()
        {
            UpdateAllOtherProjectInformation(null);
        }

        public void UpdateAllOtherProjectInformation(IOtherProjectInformation otherProjectInformation,
            bool isSameFile = false)
        {
            // For a reload of the same file only the read time is refreshed; every other field
            // keeps its current value.
            if (isSameFile)
            {
                ReadTime = DateTime.Now;
                return;
            }

            if (otherProjectInformation == null)
            {
                otherProjectInformation = new OtherProjectInformation();
            }

            // The fields are written one by one, so if SetRedistributionType throws on an unknown
            // value, the earlier fields are already updated while the redistribution type and read
            // time keep their old values.
            Guid = otherProjectInformation.Guid;
            SourceSoftware = otherProjectInformation.SourceSoftware;
            ControlledByUser = otherProjectInformation.ControlledByUser;

            CompressionZone = otherProjectInformation.CompressionZone;

            NationalAnnex = otherProjectInformation.NationalAnnex;

            // Goes through the setter, not the field, so the IoC bindings follow the loaded mode.
            SetRedistributionType(otherProjectInformation.RedistributionTypeEnum);

            // The read time comes from the clock, not from the input object.
            ReadTime = DateTime.Now;
        }

        /// <summary>
        /// Both plastic modes count as plastic optimized; only FEMDesign returns false.
        /// </summary>
        public bool IsPlasticOptimized()
        {
            if (RedistributionType == RedistributionTypeEnum.FEMDesign)
            {
                return false;
            }

            return true;
        }

        public IOtherProjectInformation GetAllOtherProjectInformation()
        {
            // Returns a new object on each call, so changes made to it do not reach this
            // repository unless passed back through UpdateAllOtherProjectInformation.
            return new OtherProjectInformation
            {
                Guid = GetGuid(),
                SourceSoftware = GetSourceSoftware(),
                ControlledByUser = GetControlledByUser(),
                CompressionZone = GetCompressionZoneEnum(),
                NationalAnnex = GetNationalAnnex(),
                RedistributionTypeEnum = GetRedistributionType(),
                ReadTime = GetReadTime()
            };
        }

        public Guid GetGuid()
        {
            return Guid;
        }

        public string GetSourceSoftware()
        {
            return SourceSoftware;
        }

        public string GetControlledByUser()
        {
            return ControlledByUser;
        }

        public CompressionZoneEnum GetCompressionZoneEnum()
        {
            return CompressionZone;
        }

        public RedistributionTypeEnum GetRedistributionType()
        {
            return RedistributionType;
        }

        public NationalAnnexEnum GetNationalAnnex()
        {
            return NationalAnnex;
        }

        public DateTime GetReadTime()
        {
            return ReadTime;
        }

        public void SetGuid(Guid guid)
        {
            Guid = guid;
        }

        public void SetSourceSoftware(string sourceSoftware)
        {
            SourceSoftware = sourceSoftware;
        }

        public void SetControlledByUser(string controlledByUser)
        {
            ControlledByUser = controlledByUser;
        }

        public void SetCompressionZone(CompressionZoneEnum compressionZone)
        {
            CompressionZone = compressionZone;
        }

        public void SetNationalAnnex(NationalAnnexEnum nationalAnnexEnum)
        {
            NationalAnnex = nationalAnnexEnum;
        }

        public void SetRedistributionType(RedistributionTypeEnum redistributionType)
        {
            switch (redistributionType)
            {
                case RedistributionTypeEnum.PlasticOptimized:
                    // Full-model mode: the progress dialog and the optimizer are rebound together
                    // so both resolve to the same mode.
                    IoC.Kernel.Rebind<IPlasticDialogOptimizationProgress>().To<PlasticDialogOptimizeFullModelMode>();
                    IoC.Kernel.Rebind<IOptimizeModel>().To<OptimizeFullModelMode>();
                    break;
                case RedistributionTypeEnum.PlasticOptimizedStoreyMode:
                    IoC.Kernel.Rebind<IPlasticDialogOptimizationProgress>().To<PlasticDialogStoreyMode>();
                    IoC.Kernel.Rebind<IOptimizeModel>().To<OptimizeByStoreyMode>();
                    break;
                // FEMDesign leaves whatever bindings an earlier plastic mode set in place.
                case RedistributionTypeEnum.FEMDesign:
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(redistributionType), redistributionType, null);
            }

            // Assigned only after a valid case, so an unknown value leaves the previous type in
            // place.
            RedistributionType = redistributionType;
        }

        public void SetReadTime(DateTime readTime)
        {
            ReadTime = readTime;
        }
    }
}
