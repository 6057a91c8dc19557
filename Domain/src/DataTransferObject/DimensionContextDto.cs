/*
 * Holds every input and result set needed for one dimensioning run in a single object: project and
 * print settings, materials, geometry, loads, marks, supports, connections, and FEM and dimension
 * results. Each property starts as a fresh empty List or a new settings object, so a newly
 * constructed context can be enumerated without null checks until a caller assigns null. Entries
 * in the separate collections point to each other through Guid-typed fields, such as those in
 * SectionMaterialDto, rather than object references. Consumers therefore join the lists
 * themselves, and a Guid with no matching entry is not caught here.
 */
using Domain.DataTransferObject.Axis;
using Domain.DataTransferObject.DimensionResult;
using Domain.DataTransferObject.ElementDefinition;
using Domain.DataTransferObject.EdgeConnection;
using Domain.DataTransferObject.FEMResult;
using Domain.DataTransferObject.LoadCase;
using Domain.DataTransferObject.LoadCombination;
using Domain.DataTransferObject.LoadCombination.LoadCase;
using Domain.DataTransferObject.Loads.LineLoad;
using Domain.DataTransferObject.Loads.PointLoad;
using Domain.DataTransferObject.Mark.Slabs;
using Domain.DataTransferObject.Mark.Covers;
using Domain.DataTransferObject.Mark.Fictitious;
using Domain.DataTransferObject.Material;
using Domain.DataTransferObject.Material.Types;
using Domain.DataTransferObject.Print;
using Domain.DataTransferObject.ProjectInformation;
using Domain.DataTransferObject.Section;
using Domain.DataTransferObject.Section.Composite;
using Domain.DataTransferObject.SectionMaterial;
using Domain.DataTransferObject.Storey;
using Domain.DataTransferObject.Support;
using Domain.DataTransferObject.BarShellResult;
using System.Collections.Generic;
using Domain.DataTransferObject.Mark.Bars;
using Domain.DataTransferObject.Mark.Panels;
using Domain.DataTransferObject.PointConnections;

namespace Domain.DataTransferObject
{
    /// <summary>
    /// Collections are typed as IEnumerable, so a setter may supply an array or a lazy LINQ query.
    /// A lazy query is run again on every enumeration, so materialise it first if its source can
    /// change or is costly to read.
    /// </summary>
    public class DimensionContextDto
    {
        public ProjectInformationDto ProjectInformation { get; set; } = new ProjectInformationDto();

        public PrintSettingsDto PrintSettings { get; set; } = new PrintSettingsDto();

        /// <summary>
        /// Materials and the three material-type lists are independent sequences; nothing here
        /// keeps an entry in Concrete, Steel or Timber in step with Materials.
        /// </summary>
        public IEnumerable<MaterialDto> Materials { get; set; } = new List<MaterialDto>();
        public IEnumerable<ConcreteDto> Concrete { get; set; } = new List<ConcreteDto>();
        public IEnumerable<SteelDto> Steel { get; set; } = new List<SteelDto>();
        public IEnumerable<TimberDto> Timber { get; set; } = new List<TimberDto>();

        public IEnumerable<GridLineDto> GridLines { get; set; } = new List<GridLineDto>();

        public IEnumerable<StoreyDto> Storeys { get; set; } = new List<StoreyDto>();

        public IEnumerable<EdgeConnectionDto> EdgeConnections { get; set; } = new List<EdgeConnectionDto>();

        public IEnumerable<SectionDto> Sections { get; set; } = new List<SectionDto>();

        public IEnumerable<SectionMaterialDto> SectionMaterials { get; set; } = new List<SectionMaterialDto>();

        public IEnumerable<LoadCaseDto> LoadCases { get; set; } = new List<LoadCaseDto>();

        public IEnumerable<LoadCombinationLoadCaseDto> LoadCombinationLoadCases { get; set; } =
            new List<LoadCombinationLoadCaseDto>();

        public IEnumerable<LoadCombinationDto> LoadCombinations { get; set; } = new List<LoadCombinationDto>();

        public IEnumerable<PointLoadDto> PointLoads { get; set; } = new List<PointLoadDto>();
        public IEnumerable<LineLoadDto> LineLoads { get; set; } = new List<LineLoadDto>();

        public IEnumerable<ElementDto> Elements { get; set; } = new List<ElementDto>();

        public IEnumerable<BarMarkDto> BarMarks { get; set; } = new List<BarMarkDto>();
        public IEnumerable<FictitiousBarMarkDto> FictitiousBarMarks { get; set; } = new List<FictitiousBarMarkDto>();
        public IEnumerable<Domain.DataTransferObject.Mark.Covers.CoverMarkDto> CoverMarks { get; set; } = new List<Domain.DataTransferObject.Mark.Covers.CoverMarkDto>();
        public IEnumerable<FictitiousShellMarkDto> FictitiousShellMarks { get; set; } = new List<FictitiousShellMarkDto>();
        public IEnumerable<SlabMarkDto> SlabMarks { get; set; } = new List<SlabMarkDto>();
        public IEnumerable<PanelMarkDto> PanelMarks { get; set; } = new List<PanelMarkDto>();

        /// <summary>
        /// FEMResults and BarResults share FEMResultDto, so only the property a result is stored in
        /// tells the two sets apart.
        /// </summary>
        public IEnumerable<FEMResultDto> FEMResults { get; set; } = new List<FEMResultDto>();

        public IEnumerable<FEMResultDto> BarResults { get; set; } = new List<FEMResultDto>();

        public IEnumerable<DimensionResultDto> DimensionResults { get; set; } = new List<DimensionResultDto>();

        public IEnumerable<BarShellResultDto> BarShellResults { get; set; } = new List<BarShellResultDto>();

        /// <summary>
        /// Cover loads reuse PointLoadDto and LineLoadDto; only the collection that holds them
        /// separates them from PointLoads and LineLoads.
        /// </summary>
        public IEnumerable<PointLoadDto> CoverPointLoads { get; set; } = new List<PointLoadDto>();
        public IEnumerable<LineLoadDto> CoverLineLoads { get; set; } = new List<LineLoadDto>();

        public IEnumerable<LineSupportDto> LineSupports { get; set; } = new List<LineSupportDto>();

        public IEnumerable<PointSupportDto> PointSupports { get; set; } = new List<PointSupportDto>();

        /// <summary>
        /// Support results are kept in a list separate from PointSupports, and this class holds no
        /// link between the two.
        /// </summary>
        public IEnumerable<PointSupportResultDto> PointSupportResults { get; set; } =
            new List<PointSupportResultDto>();

        public IEnumerable<PointConnectionDto> PointConnections { get; set; } = new List<PointConnectionDto>();

        public IEnumerable<PointConnectionTypeDto> PointConnectionTypes { get; set; } =
            new List<PointConnectionTypeDto>();
    }
}
