/*
 * Builds one DimensionContext from a StruXML database by calling each injected converter in a
 * fixed order and collecting their results. Several converters keep state between calls:
 * materials, sections and elements are converted first and their results are then read through
 * getter methods. The edge type converter is cleared before each of the two library checks. Error
 * messages from the edge, line support and point connection converters are gathered into one
 * string and passed to the validator once, after all conversion has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Common;
using Domain.Converter;
using Domain.Converter.StruXML;
using Domain.Converter.StruXML.Elements;
using Domain.Converter.StruXML.Loads;
using Domain.Converter.StruXML.Supports;
using Domain.Models.Dimension;
using Domain.Models.Dimension.Axis;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.LoadCase;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.LoadCombination.LoadCase;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Material.Types;
using Domain.Models.Dimension.PointConnections;
using Domain.Models.Dimension.Section;
using Domain.Models.Dimension.SectionMaterial;
using Domain.Models.Dimension.Storey;
using Domain.Models.Dimension.Support;
using Domain.Validation;

namespace PrefabPrint.Implementations.Converter.StruXML
{
	public class ConvertStruXML : IConvertStruXML
	{
		/// <summary>
		/// Each converter is injected once and used only inside Convert, so Convert's ordering is
		/// what ties their shared state together.
		/// </summary>
		private readonly IStruXMLValidator struXMLValidator;
		private readonly IElementConverterService elementConverterService;
		private readonly IProjectInformationConverterService projectInformationConverterService;
		private readonly IPrintSettingsConverterService printSettingsConverterService;
		private readonly IEdgeTypeLibraryConverter edgeTypeLibraryConverter;
		private readonly IMaterialConverterService materialConverterService;
		private readonly IAxisConverterService axisConverterService;
		private readonly IStoreyConverterService storeyConverterService;
		private readonly ILoadCombinationConverterService loadCombinationConverterService;
		private readonly ILoadCombinationLoadCaseConverterService loadCombinationLoadCaseConverterService;
		private readonly ILoadCaseConverterService loadCaseConverterService;
		private readonly ISectionConverterService sectionConverterService;
		private readonly ISectionMaterialConverterService sectionMaterialConverterService;
		private readonly IPointLoadConverterService pointLoadConverterService;
		private readonly ILineLoadConverterService lineLoadConverterService;
		private readonly IEdgeTypeConverter edgeTypeConverter;
		private readonly IPointConnectionTypeLibraryConverter pointConnectionTypeLibraryConverter;
		private readonly IPointConnectionConverterService pointConnectionConverterService;
		private readonly ILineSupportConverterService lineSupportConverterService;
		private readonly IPointSupportConverterService pointSupportConverterService;

		public ConvertStruXML(IStruXMLValidator struXMLValidator, IElementConverterService elementConverterService,
			IProjectInformationConverterService projectInformationConverterService,
			IPrintSettingsConverterService printSettingsConverterService,
			IEdgeTypeLibraryConverter edgeTypeLibraryConverter, IMaterialConverterService materialConverterService,
			IAxisConverterService axisConverterService, IStoreyConverterService storeyConverterService,
			ILoadCombinationConverterService loadCombinationConverterService, ILoadCombinationLoadCaseConverterService loadCombinationLoadCaseConverterService, ILoadCaseConverterService loadCaseConverterService,
			ISectionConverterService sectionConverterService, ISectionMaterialConverterService sectionMaterialConverterService,
			IPointLoadConverterService pointLoadConverterService, ILineLoadConverterService lineLoadConverterService, IEdgeTypeConverter edgeTypeConverter,
			IPointConnectionTypeLibraryConverter pointConnectionTypeLibraryConverter, IPointConnectionConverterService pointConnectionConverterService,
			ILineSupportConverterService lineSupportConverterService, IPointSupportConverterService pointSupportConverterService)
		{
			this.struXMLValidator = struXMLValidator;
			this.elementConverterService = elementConverterService;
			this.projectInformationConverterService = projectInformationConverterService;
			this.printSettingsConverterService = printSettingsConverterService;
			this.edgeTypeLibraryConverter = edgeTypeLibraryConverter;
			this.materialConverterService = materialConverterService;
			this.axisConverterService = axisConverterService;
			this.storeyConverterService = storeyConverterService;
			this.loadCombinationConverterService = loadCombinationConverterService;
			this.loadCombinationLoadCaseConverterService = loadCombinationLoadCaseConverterService;
			this.loadCaseConverterService = loadCaseConverterService;
			this.sectionConverterService = sectionConverterService;
			this.sectionMaterialConverterService = sectionMaterialConverterService;
			this.pointLoadConverterService = pointLoadConverterService;
			this.lineLoadConverterService = lineLoadConverterService;
			this.edgeTypeConverter = edgeTypeConverter;
			this.pointConnectionTypeLibraryConverter = pointConnectionTypeLibraryConverter;
			this.pointConnectionConverterService = pointConnectionConverterService;
			this.lineSupportConverterService = lineSupportConverterService;
			this.pointSupportConverterService = pointSupportConverterService;
		}

		public DimensionContext Convert()
		{
			//Provera za prvi lib
			this.edgeTypeConverter.CleanEdgeConnections();
			// Edge connections from the edge type library come first; the ones held by
			// edgeTypeConverter are appended to them further down, after elements and supports
			// have been converted.
			IEnumerable<IEdgeConnection> edgeConnections = this.edgeTypeLibraryConverter.Convert();
			IEnumerable<IMaterial> materials = this.materialConverterService.Convert();

			// These getters are read after materialConverterService.Convert has run, so they
			// describe the materials it has just loaded.
			IEnumerable<IConcrete> concretes = this.materialConverterService.GetConcreteMaterials();
			IEnumerable<ISteel> steels = this.materialConverterService.GetSteelMaterials();
			IEnumerable<ITimber> timbers = this.materialConverterService.GetTimberMaterials();

			IEnumerable<IGridLine> gridLines = this.axisConverterService.Convert();
			IEnumerable<IStorey> storeys = this.storeyConverterService.Convert();

			IEnumerable<ILoadCase> loadCases = this.loadCaseConverterService.Convert();
			IEnumerable<ILoadCombinationLoadCase> loadCombinationLoadCases = this.loadCombinationLoadCaseConverterService.Convert();
			// Load cases, the combination-to-case links and the combinations are built separately;
			// the links refer to the other two only by guid.
			IEnumerable<ILoadCombination> loadCombinations = this.loadCombinationConverterService.Convert();

			IEnumerable<IPointLoad> pointLoads = this.pointLoadConverterService.Convert();
			IEnumerable<ILineLoad3D> lineLoads = this.lineLoadConverterService.Convert();

			// ToList forces section conversion to run at this point, before GetMergedSections is
			// read on the next line.
			List<ISection> sections = this.sectionConverterService.Convert().ToList();
			IEnumerable<ISectionMaterial> sectionMaterials = this.sectionMaterialConverterService.Convert(sectionConverterService.GetMergedSections());

			// The return value is not kept; the elements and the mark lists are read later from
			// elementConverterService's getters when the context is built.
			this.elementConverterService.Convert(sectionMaterials);

			IEnumerable<ILineSupport> lineSupports = this.lineSupportConverterService.Convert();
			IEnumerable<IPointSupport> pointSupports = this.pointSupportConverterService.Convert();

			// ToList takes a copy of the combined list now, so whatever the second
			// CleanEdgeConnections call later does to edgeTypeConverter's collection, this list is
			// not affected.
			edgeConnections = edgeConnections.Concat(this.edgeTypeConverter.GetEdgeConnections()).ToList();

			// Messages are collected one per line; if none are added, the validator receives an
			// empty string.
			StringBuilder stringBuilder = new StringBuilder();
			// Only one edge message is kept: if both converters report errors, say "A" from
			// edgeTypeConverter and "B" from the library, only "A" is appended, and "B" appears
			// only when the edge type converter reports nothing.
			if (!string.IsNullOrWhiteSpace(edgeTypeConverter.GetErrorMessage()))
			{
				stringBuilder.AppendLine(edgeTypeConverter.GetErrorMessage());
			}
			else if (!string.IsNullOrWhiteSpace(edgeTypeLibraryConverter.GetErrorMessage()))
			{
				stringBuilder.AppendLine(edgeTypeLibraryConverter.GetErrorMessage());
			}

			// The line support message is checked on its own, so it is added regardless of the
			// edge messages.
			if (!string.IsNullOrWhiteSpace(lineSupportConverterService.GetErrorMessage()))
				stringBuilder.AppendLine(lineSupportConverterService.GetErrorMessage());

			//Provera za drugi lib
			this.edgeTypeConverter.CleanEdgeConnections();

			// The point connection type library is converted after edgeTypeConverter has been
			// cleared a second time, and its error message is added to the same builder.
			IEnumerable<IPointConnectionType> pointConnectionTypes = this.pointConnectionTypeLibraryConverter.Convert();
			if (!string.IsNullOrWhiteSpace(pointConnectionTypeLibraryConverter.GetErrorMessage()))
				stringBuilder.AppendLine(pointConnectionTypeLibraryConverter.GetErrorMessage());

			IEnumerable<IPointConnection> pointConnections = this.pointConnectionConverterService.Convert();

			// Validation runs once, after every converter has run, using all collected messages
			// together.
			this.struXMLValidator.IsFileValid(stringBuilder.ToString());

			// Print settings and project information are converted only here, while the context is
			// being built. FEM and bar results are always empty lists, because this conversion
			// produces no results.
			return new DimensionContext()
			{
				Materials = materials,
				Concrete = concretes,
				Steel = steels,
				Timber = timbers,
				GridLines = gridLines,
				Storeys = storeys,
				LoadCases = loadCases,
				LoadCombinationLoadCases = loadCombinationLoadCases,
				LoadCombinations = loadCombinations,
				PointLoads = pointLoads,
				LineLoads = lineLoads,
				Sections = sections,
				SectionMaterials = sectionMaterials,
				PrintSettings = this.printSettingsConverterService.Convert(),
				EdgeConnections = edgeConnections,
				OtherProjectInformation = this.projectInformationConverterService.Convert(),

				Elements = elementConverterService.GetElements(),
				BarMarks = elementConverterService.GetBarMarks(),
				FictitiousShellMarks = elementConverterService.GetFictitiousShellMarks(),
				FictitiousBarMarks = elementConverterService.GetFictitiousBarMarks(),
				CoverMarks = elementConverterService.GetCoverMarks(),
				SlabMarks = elementConverterService.GetSlabMarks(),
				PanelMarks = elementConverterService.GetPanelMarks(),

				FEMResults = new List<global::Domain.Models.Dimension.FEMResult.IFEMResult>(),

				BarResults = new List<global::Domain.Models.Dimension.FEMResult.IFEMResult>(),

				LineSupports = lineSupports,
				PointSupports = pointSupports,

				PointConnectionTypes = pointConnectionTypes,
				PointConnections = pointConnections
			};
		}
	}
}
