/*
 * Turns a DimensionContextDto into a DimensionContext domain model in one pass.
 * ConvertDtoToContext first builds the two project-information objects through the private
 * helpers, then fills every collection by handing each DTO to the constructor of its domain type.
 * Each collection is materialized with ToList, so the finished context holds concrete lists rather
 * than deferred queries over the DTO. The converter keeps no fields, so calls share no state and
 * can come in any order.
 */
using System;
using System.Linq;
using Common.Models.ProjectInformation;
using Domain.Converter;
using Domain.DataTransferObject;
using Domain.DataTransferObject.ProjectInformation;
using Domain.Models.Dimension;
using Domain.Models.Dimension.Axis;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.LoadCase;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.LoadCombination.LoadCase;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Material.Types;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.PointConnections;
using Domain.Models.Dimension.ProjectInformation;
using Domain.Models.Dimension.Section;
using Domain.Models.Dimension.SectionMaterial;
using Domain.Models.Dimension.Storey;
using Domain.Models.Dimension.Support;
using ProjectInformationDto = Domain.DataTransferObject.ProjectInformation.ProjectInformationDto;

namespace PrefabPrint.Implementations.Converter
{
    /// <summary>
    /// Stateless mapper: the shown code keeps no fields, so one instance gives the same mapping on
    /// every call.
    /// </summary>
    public class DataTransferObjectConverter : IDataTransferObjectConverter
    {
        /// <summary>
        /// Builds the context through an object initializer, where each DTO collection maps one to
        /// one into a new list of the same length and order. A null collection makes its Select
        /// throw ArgumentNullException, and a null dto fails on first access, so no partly filled
        /// context is ever returned. Some domain types take DTOs from more than one source:
        /// PointLoad and LineLoad3D serve both the regular and the cover loads, and the FEMResult
        /// constructor serves both FEMResults and BarResults.
        /// </summary>
        public DimensionContext ConvertDtoToContext(DimensionContextDto dto)
        {
            // Built before the initializer and then assigned to it. OtherProjectInformation below
            // reads the same DTO inline, so a null ProjectInformation throws here first.
            var projectInformation = DefaultProjectInformation(dto.ProjectInformation);

            // Every ToList in this initializer runs eagerly, so any exception from a domain
            // constructor comes out of this call rather than later, when the lists are enumerated.
            var dimensionContext = new DimensionContext()
            {
                DefaultProjectInformation = projectInformation,
                OtherProjectInformation = OtherProjectInformation(dto.ProjectInformation),
                PrintSettings = new global::Domain.Models.Dimension.Print.PrintSettings(dto.PrintSettings),
                Materials = dto.Materials.Select(materialDto => new Material(materialDto)).ToList(),
                Concrete = dto.Concrete.Select(concreteDto => new Concrete(concreteDto)).ToList(),
                Steel = dto.Steel.Select(steelDto => new Steel(steelDto)).ToList(),
                Timber = dto.Timber.Select(timberDto => new Timber(timberDto)).ToList(),
                GridLines = dto.GridLines.Select(gridLineDto => new GridLine(gridLineDto)).ToList(),
                Storeys = dto.Storeys.Select(storeyDto => new Storey(storeyDto)).ToList(),
                LoadCases = dto.LoadCases.Select(loadCaseDto => new LoadCase(loadCaseDto)).ToList(),
                LoadCombinationLoadCases = dto.LoadCombinationLoadCases.Select(loadCombinationLoadCaseDto => new LoadCombinationLoadCase(loadCombinationLoadCaseDto)).ToList(),
                LoadCombinations = dto.LoadCombinations.Select(loadCombinationDto => new LoadCombination(loadCombinationDto)).ToList(),
                PointLoads = dto.PointLoads.Select(pointLoadDto => new PointLoad(pointLoadDto)).ToList(),
                LineLoads = dto.LineLoads.Select(lineLoadDto => new LineLoad3D(lineLoadDto)).ToList(),
                Sections = dto.Sections.Select(sectionDto => new Section(sectionDto)).ToList(),
                SectionMaterials = dto.SectionMaterials.Select(sectionMaterialDto => new SectionMaterial(sectionMaterialDto)).ToList(),
                Elements = dto.Elements.Select(elementDto => new Element(elementDto)).ToList(),
                SlabMarks = dto.SlabMarks.Select(slabMarkDto => new SlabMark(slabMarkDto)).ToList(),
                PanelMarks = dto.PanelMarks.Select(panelMarkDto => new PanelMark(panelMarkDto)).ToList(),
                CoverMarks = dto.CoverMarks.Select(coverMarkDto => new CoverMark(coverMarkDto)).ToList(),
                BarMarks = dto.BarMarks.Select(barMarkDto => new BarMark(barMarkDto)).ToList(),
                FictitiousBarMarks = dto.FictitiousBarMarks.Select(fictitiousBarMarkDto => new FictitiousBarMark(fictitiousBarMarkDto)).ToList(),
                FictitiousShellMarks = dto.FictitiousShellMarks.Select(fictitiousShellMarkDto => new FictitiousShellMark(fictitiousShellMarkDto)).ToList(),
                EdgeConnections = dto.EdgeConnections.Select(edgeConnectionDto => new EdgeConnection(edgeConnectionDto)).ToList(),
                FEMResults = dto.FEMResults.Select(femResultDto => new global::Domain.Models.Dimension.FEMResult.FEMResult(femResultDto)).ToList(),
                BarResults = dto.BarResults.Select(femResultDto => new global::Domain.Models.Dimension.FEMResult.FEMResult(femResultDto)).ToList(),
                DimensionResults = dto.DimensionResults.Select(x => new global::Domain.Models.Dimension.DimensionResult.DimensionResult(x)).ToList(),
                BarShellResults = dto.BarShellResults.Select(barShellResultDto => new global::Domain.Models.Dimension.BarShellResult.BarShellResult(barShellResultDto)).ToList(),
                CoverPointLoads = dto.CoverPointLoads.Select(pointLoadDto => new PointLoad(pointLoadDto)).ToList(),
                CoverLineLoads = dto.CoverLineLoads.Select(lineLoadDto => new LineLoad3D(lineLoadDto)).ToList(),
                LineSupports = dto.LineSupports.Select(lineSupportDto => new LineSupport(lineSupportDto)).ToList(),
                PointSupports = dto.PointSupports.Select(pointSupportDto => new PointSupport(pointSupportDto)).ToList(),
                PointSupportResults = dto.PointSupportResults.Select(pointSupportResultDto => new global::Domain.Models.Dimension.DimensionResult.PointSupportResult(pointSupportResultDto)).ToList(),
                PointConnections = dto.PointConnections.Select(pointConnectionDto => new PointConnection(pointConnectionDto)).ToList(),
                PointConnectionTypes = dto.PointConnectionTypes.Select(pointConnectionTypeDto => new PointConnectionType(pointConnectionTypeDto)).ToList()
            };

            // The context holds new List instances, so adding or removing entries does not change
            // the DTO's own collections.
            return dimensionContext;
        }

        /// <summary>
        /// Copies the user-facing identity fields and gives the result a fresh Guid from
        /// Guid.NewGuid on every call. Two conversions of the same DTO therefore yield different
        /// DefaultProjectInformation identities, and this Guid never equals
        /// projectInformationDto.Guid.
        /// </summary>
        private DefaultProjectInformation DefaultProjectInformation(ProjectInformationDto projectInformationDto)
        {
            // NationalAnnex is copied here and also in OtherProjectInformation, so both objects
            // start with the same value but are set separately afterwards.
            return new DefaultProjectInformation()
            {
                Guid = Guid.NewGuid(),
                Name = projectInformationDto.Name,
                Number = projectInformationDto.Number,
                DocumentNumber = projectInformationDto.DocumentNumber,
                Description = projectInformationDto.Description,
                NationalAnnex = projectInformationDto.NationalAnnex
            };
        }

        /// <summary>
        /// Copies the remaining settings and, unlike DefaultProjectInformation, keeps the DTO's own
        /// Guid. Code that must trace a context back to its source should read that Guid from here.
        /// </summary>
        private OtherProjectInformation OtherProjectInformation(ProjectInformationDto projectInformationDto)
        {
            // Plain field-by-field assignment with no checks or defaults. Null or unset values in
            // the DTO, including ReadTime, carry over to the domain object as they are.
            return new OtherProjectInformation()
            {
                Guid = projectInformationDto.Guid,
                SourceSoftware = projectInformationDto.SourceSoftware,
                ControlledByUser = projectInformationDto.ControlledByUser,
                CompressionZone = projectInformationDto.CompressionZone,
                RedistributionTypeEnum = projectInformationDto.RedistributionTypeEnum,
                NationalAnnex = projectInformationDto.NationalAnnex,
                ConcreteFabricationSelectedValue = projectInformationDto.ConcreteFabricationSelectedValue,
                ConsequenceClassSelectedValue = projectInformationDto.ConsequenceClassSelectedValue,
                StrengthClassesForConcreteSelectedValue = projectInformationDto.StrengthClassesForConcreteSelectedValue,
                ScopeOfCheckingSelectedValue = projectInformationDto.ScopeOfCheckingSelectedValue,
                ReadTime = projectInformationDto.ReadTime
            };
        }
    }
}
