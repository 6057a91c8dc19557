/*
 * Builds the other project information record by mapping the StruXML database's country code to a
 * national annex. It then adds the compression zone and redistribution type from the prefab
 * settings repository and the project Guid from the database.
 */
using System;
using Common.Enum;
using Domain.Converter.StruXML;
using Domain.File.IO;
using Domain.Models.Dimension.ProjectInformation;
using Domain.UnitOfWork;
using PribeDex.Interop.StruXml.Data;

namespace PrefabPrint.Implementations.Converter.StruXML
{
    public class ProjectInformationConverterService : IProjectInformationConverterService
    {
        private readonly IDatabaseStruXML databaseStruXML;
        private readonly IUnitOfWork unitOfWork;

        public ProjectInformationConverterService(IDatabaseStruXML databaseStruXML, IUnitOfWork unitOfWork)
        {
            this.databaseStruXML = databaseStruXML;
            this.unitOfWork = unitOfWork;
        }

        public IOtherProjectInformation Convert()
        {
            // PL is the fallback annex: the ten codes listed without an assignment break out and
            // keep it.
            var nationalAnnex = NationalAnnexEnum.PL;

            // Only DK, NL and GD change the annex.
            switch (databaseStruXML.GetDatabase().Country)
            {
                case Eurocodetype.DK:
                    nationalAnnex = NationalAnnexEnum.Denmark;
                    break;
                case Eurocodetype.NL:
                    nationalAnnex = NationalAnnexEnum.NL;
                    break;
                case Eurocodetype.GD:
                    nationalAnnex = NationalAnnexEnum.GD;
                    break;
                case Eurocodetype.CZ:
                case Eurocodetype.RUS:
                case Eurocodetype.TR:
                case Eurocodetype.IN:
                case Eurocodetype.CN:
                case Eurocodetype.UK:
                case Eurocodetype.RO:
                case Eurocodetype.SG:
                case Eurocodetype.USA:
                case Eurocodetype.EN:
                    break;
                default:
                    // Any country code not listed above stops the conversion with an exception
                    // instead of producing a default annex.
                    throw new ArgumentOutOfRangeException();
            }

            var otherProjectInformation = new OtherProjectInformation()
            {
               CompressionZone = unitOfWork.PrefabSettingsRepository.GetCompressionZone(),
               RedistributionTypeEnum = unitOfWork.PrefabSettingsRepository.GetRedistributionType(),
               Guid = new Guid(databaseStruXML.GetProjectGuid()),
               NationalAnnex = nationalAnnex
            };

            return otherProjectInformation;
        }
    }
}
