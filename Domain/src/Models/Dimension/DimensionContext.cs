/*
 * Gathers the parts of a dimensioning model (project information, print settings, materials,
 * geometry, loads, marks, results, supports and connections) as settable properties, and turns
 * them into one DimensionContextDto. ConvertToDto builds a single ProjectInformationDto from the
 * two project-information objects. It converts print settings through the concrete
 * Print.PrintSettings type, and passes each collection through DtoListConverter. DtoListConverter
 * turns a null collection into an empty list and otherwise asks each element to convert itself
 * through IDto<TDto>. The properties can be filled in any order, but both project-information
 * objects and the print settings must be set before conversion.
 */
using System.Collections.Generic;

using Common.Models.ProjectInformation;

using Domain.DataTransferObject;
using Domain.DataTransferObject.Axis;
using Domain.DataTransferObject.BarShellResult;
using Domain.DataTransferObject.DimensionResult;
using Domain.DataTransferObject.EdgeConnection;
using Domain.DataTransferObject.ElementDefinition;
using Domain.DataTransferObject.FEMResult;
using Domain.DataTransferObject.LoadCase;
using Domain.DataTransferObject.LoadCombination;
using Domain.DataTransferObject.LoadCombination.LoadCase;
using Domain.DataTransferObject.Loads.LineLoad;
using Domain.DataTransferObject.Loads.PointLoad;
using Domain.DataTransferObject.Mark.Bars;
using Domain.DataTransferObject.Mark.Covers;
using Domain.DataTransferObject.Mark.Fictitious;
using Domain.DataTransferObject.Mark.Panels;
using Domain.DataTransferObject.Mark.Slabs;
using Domain.DataTransferObject.Material;
using Domain.DataTransferObject.Material.Types;
using Domain.DataTransferObject.PointConnections;
using Domain.DataTransferObject.ProjectInformation;
using Domain.DataTransferObject.Section;
using Domain.DataTransferObject.SectionMaterial;
using Domain.DataTransferObject.Storey;
using Domain.DataTransferObject.Support;
using Domain.Models.Dimension.Axis;
using Domain.Models.Dimension.BarShellResult;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.FEMResult;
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
using Domain.Models.Dimension.Print;
using Domain.Models.Dimension.ProjectInformation;
using Domain.Models.Dimension.Section;
using Domain.Models.Dimension.SectionMaterial;
using Domain.Models.Dimension.Storey;
using Domain.Models.Dimension.Support;

namespace Domain.Models.Dimension
{
    /// <summary>
    /// Implements IDto&lt;DimensionContextDto&gt; through ConvertToDto, the same interface
    /// DtoListConverter relies on for each collection element.
    /// </summary>
    public class DimensionContext : IDto<DimensionContextDto>
    {
        /// <summary>
        /// Supplies Name, Number, DocumentNumber and Description to the DTO; it is read without a
        /// null check, so it must be set before ConvertToDto.
        /// </summary>
        public IDefaultProjectInformation DefaultProjectInformation { get; set; }

        /// <summary>
        /// Supplies the remaining project fields, such as Guid, NationalAnnex, ReadTime and the
        /// selected-value settings; like DefaultProjectInformation it is dereferenced
        /// unconditionally during conversion.
        /// </summary>
        public IOtherProjectInformation OtherProjectInformation { get; set; }

        /// <summary>
        /// Typed as the interface, but ConvertToDto casts it to Print.PrintSettings, so another
        /// implementation throws InvalidCastException and a null value fails when ConvertToDto is
        /// called on it.
        /// </summary>
        public IPrintSettings PrintSettings { get; set; }

        /// <summary>
        /// This and each collection below may be null; conversion then yields an empty list in the
        /// DTO rather than null.
        /// </summary>
        public IEnumerable<IMaterial> Materials { get; set; }

        public IEnumerable<IConcrete> Concrete { get; set; }

        public IEnumerable<ISteel> Steel { get; set; }

        public IEnumerable<ITimber> Timber { get; set; }

        public IEnumerable<IGridLine> GridLines { get; set; }

        public IEnumerable<IStorey> Storeys { get; set; }

        public IEnumerable<IEdgeConnection> EdgeConnections { get; set; }

        public IEnumerable<ISection> Sections { get; set; }

        public IEnumerable<ISectionMaterial> SectionMaterials { get; set; }

        public IEnumerable<ILoadCase> LoadCases { get; set; }

        public IEnumerable<ILoadCombinationLoadCase> LoadCombinationLoadCases { get; set; }

        public IEnumerable<ILoadCombination> LoadCombinations { get; set; }

        public IEnumerable<IPointLoad> PointLoads { get; set; }

        public IEnumerable<ILineLoad3D> LineLoads { get; set; }

        public IEnumerable<IElement> Elements { get; set; }

        public IEnumerable<IBarMark> BarMarks { get; set; }

        public IEnumerable<IFictitiousBarMark> FictitiousBarMarks { get; set; }

        public IEnumerable<ICoverMark> CoverMarks { get; set; }

        public IEnumerable<IFictitiousShellMark> FictitiousShellMarks { get; set; }

        public IEnumerable<ISlabMark> SlabMarks { get; set; }

        public IEnumerable<IPanelMark> PanelMarks { get; set; }

        /// <summary>
        /// FEMResults and BarResults share the IFEMResult element type and both convert to
        /// FEMResultDto lists; they differ in which DTO property they fill.
        /// </summary>
        public IEnumerable<IFEMResult> FEMResults { get; set; }
        public IEnumerable<IFEMResult> BarResults { get; set; }

        public IEnumerable<IDimensionResult> DimensionResults { get; set; }

        public IEnumerable<IBarShellResult> BarShellResults { get; set; }

        /// <summary>
        /// Uses the same point-load type and DTO as PointLoads, and CoverLineLoads mirrors
        /// LineLoads the same way, so the DTO keeps cover loads in lists of their own.
        /// </summary>
        public IEnumerable<IPointLoad> CoverPointLoads { get; set; }

        public IEnumerable<ILineLoad3D> CoverLineLoads { get; set; }

        public IEnumerable<ILineSupport> LineSupports { get; set; }

        public IEnumerable<IPointSupport> PointSupports { get; set; }

        public IEnumerable<IPointSupportResult> PointSupportResults { get; set; }

        public IEnumerable<IPointConnection> PointConnections { get; set; }

        public IEnumerable<IPointConnectionType> PointConnectionTypes { get; set; }

        /// <summary>
        /// Convert to dto
        /// </summary>
        /// <returns> The converted DTO </returns>
        public DimensionContextDto ConvertToDto()
        {
            // Initializer assignments run in the listed order and each collection is converted
            // independently; an element whose conversion throws aborts the whole call, so no
            // partly built DTO is returned.
            return new DimensionContextDto
            {
                ProjectInformation = new ProjectInformationDto
                {
                    Guid = OtherProjectInformation.Guid,
                    Name = DefaultProjectInformation.Name,
                    Number = DefaultProjectInformation.Number,
                    DocumentNumber = DefaultProjectInformation.DocumentNumber,
                    Description = DefaultProjectInformation.Description,
                    NationalAnnex = OtherProjectInformation.NationalAnnex,
                    SourceSoftware = OtherProjectInformation.SourceSoftware,
                    ControlledByUser = OtherProjectInformation.ControlledByUser,
                    CompressionZone = OtherProjectInformation.CompressionZone,
                    ConcreteFabricationSelectedValue = OtherProjectInformation.ConcreteFabricationSelectedValue,
                    ConsequenceClassSelectedValue = OtherProjectInformation.ConsequenceClassSelectedValue,
                    StrengthClassesForConcreteSelectedValue = OtherProjectInformation.StrengthClassesForConcreteSelectedValue,
                    ScopeOfCheckingSelectedValue = OtherProjectInformation.ScopeOfCheckingSelectedValue,
                    ReadTime = OtherProjectInformation.ReadTime,
                    RedistributionTypeEnum = OtherProjectInformation.RedistributionTypeEnum
                },
                PrintSettings = ((Print.PrintSettings)PrintSettings).ConvertToDto(),

                Materials = DtoListConverter<MaterialDto, IMaterial>(Materials),
                Concrete = DtoListConverter<ConcreteDto, IConcrete>(Concrete),
                Steel = DtoListConverter<SteelDto, ISteel>(Steel),
                Timber = DtoListConverter<TimberDto, ITimber>(Timber),
                GridLines = DtoListConverter<GridLineDto, IGridLine>(GridLines),
                Storeys = DtoListConverter<StoreyDto, IStorey>(Storeys),
                EdgeConnections = DtoListConverter<EdgeConnectionDto, IEdgeConnection>(EdgeConnections),
                Sections = DtoListConverter<SectionDto, ISection>(Sections),
                SectionMaterials = DtoListConverter<SectionMaterialDto, ISectionMaterial>(SectionMaterials),
                LoadCases = DtoListConverter<LoadCaseDto, ILoadCase>(LoadCases),
                LoadCombinationLoadCases = DtoListConverter<LoadCombinationLoadCaseDto, ILoadCombinationLoadCase>(LoadCombinationLoadCases),
                LoadCombinations = DtoListConverter<LoadCombinationDto, ILoadCombination>(LoadCombinations),
                PointLoads = DtoListConverter<PointLoadDto, IPointLoad>(PointLoads),
                LineLoads = DtoListConverter<LineLoadDto, ILineLoad3D>(LineLoads),
                Elements = DtoListConverter<ElementDto, IElement>(Elements),
                BarMarks = DtoListConverter<BarMarkDto, IBarMark>(BarMarks),
                FictitiousBarMarks = DtoListConverter<FictitiousBarMarkDto, IFictitiousBarMark>(FictitiousBarMarks),
                CoverMarks = DtoListConverter<CoverMarkDto, ICoverMark>(CoverMarks),
                FictitiousShellMarks = DtoListConverter<FictitiousShellMarkDto, IFictitiousShellMark>(FictitiousShellMarks),
                SlabMarks = DtoListConverter<SlabMarkDto, ISlabMark>(SlabMarks),
                PanelMarks = DtoListConverter<PanelMarkDto, IPanelMark>(PanelMarks),
                FEMResults = DtoListConverter<FEMResultDto, IFEMResult>(FEMResults),
                BarResults = DtoListConverter<FEMResultDto, IFEMResult>(BarResults),
                DimensionResults = DtoListConverter<DimensionResultDto, IDimensionResult>(DimensionResults),
                CoverPointLoads = DtoListConverter<PointLoadDto, IPointLoad>(CoverPointLoads),
                CoverLineLoads = DtoListConverter<LineLoadDto, ILineLoad3D>(CoverLineLoads),
                LineSupports = DtoListConverter<LineSupportDto, ILineSupport>(LineSupports),
                PointSupports = DtoListConverter<PointSupportDto, IPointSupport>(PointSupports),
                PointSupportResults = DtoListConverter<PointSupportResultDto, IPointSupportResult>(PointSupportResults),
                BarShellResults = DtoListConverter<BarShellResultDto, IBarShellResult>(BarShellResults),
                PointConnections = DtoListConverter<PointConnectionDto, IPointConnection>(PointConnections),
                PointConnectionTypes = DtoListConverter<PointConnectionTypeDto, IPointConnectionType>(PointConnectionTypes)
            };
        }

        /// <summary>
        /// T is the model interface and TDto the DTO it should produce. The IModel constraint only
        /// restricts T at compile time; whether each element implements IDto&lt;TDto&gt; is checked
        /// at runtime by the cast.
        /// </summary>
        private static List<TDto> DtoListConverter<TDto, T>(IEnumerable<T> listToConvert) where T : IModel
        {
            // A null input gives a new empty list, so DTO properties filled by this helper are
            // never null.
            if (listToConvert == null)
                return new List<TDto>();

            // A fresh list per call, so the DTO never holds the model's own collection instances.
            var returnList = new List<TDto>();

            // Enumerates the source once and keeps its order; an empty source gives an empty list.
            foreach (var item in listToConvert)
            {
                // Throws InvalidCastException if an element does not implement IDto<TDto> for the
                // requested TDto; a null element passes the cast and then fails on ConvertToDto.
                returnList.Add(((IDto<TDto>)item).ConvertToDto());
            }

            return returnList;
        }
    }
}
