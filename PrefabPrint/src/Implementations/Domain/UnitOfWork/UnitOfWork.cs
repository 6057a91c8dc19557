/*
 * Keeps a set of repositories for one structural model (materials, loads, elements, marks,
 * results, supports and connections) behind a single object, and moves their contents in and out
 * in bulk. The constructor takes three repositories, starts all the others on empty lists, and
 * seeds the project and print settings from the prefab defaults. ImportData uses the project Guid
 * to decide whether the incoming context is the project already held. If it is not, everything is
 * cleared first. If it is, user choices such as element print and stabilizing flags and load
 * combination print flags are copied from the current repositories onto the incoming data before
 * those repositories are replaced. ExportData reads every repository back into one context and
 * converts it to a DTO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Services.ProjectInformation;
using Domain;
using Domain.DataTransferObject;
using Domain.Models.Dimension;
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
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Material.Types;
using Domain.Models.Dimension.PointConnections;
using Domain.Models.Dimension.Section;
using Domain.Models.Dimension.SectionMaterial;
using Domain.Models.Dimension.Storey;
using Domain.Models.Dimension.Support;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository;
using Domain.UnitOfWork.Repository.ElementTypes;
using Domain.UnitOfWork.Repository.Loads;
using Domain.UnitOfWork.Repository.Material;
using Domain.UnitOfWork.Repository.PointConnections;
using Domain.UnitOfWork.Repository.PrefabSettings;
using Domain.UnitOfWork.Repository.Supports;
using log4net;
using PrefabPrint.Implementations.Domain.UnitOfWork.Repositories;
using PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.ElementTypes.Bar;
using PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.ElementTypes.Cover;
using PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.ElementTypes.Panel;
using PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.ElementTypes.Shells;
using PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.ElementTypes.Slab;
using PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.Loads;
using PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.Material;
using PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.PointConnections;
using PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.Supports;

namespace PrefabPrint.Implementations.Domain.UnitOfWork
{
    public class UnitOfWork : IUnitOfWork
    {
        /// <summary>
        /// Set at the start of each ImportData and read by SetLoadCombinations and MergeElements,
        /// so those two helpers only behave correctly when called later in the same import.
        /// </summary>
        private bool isSameFile;
        /// <summary>
        /// Property initializers run before the constructor body, so this instance and the print
        /// settings one below already exist when DefaultStartUp writes the prefab defaults into
        /// them. Reset swaps both for fresh instances instead of emptying them.
        /// </summary>
        public IOtherProjectInformationRepository OtherProjectInformationRepository { get; private set; } =
            new OtherProjectInformationRepository();

        public IPrintSettingsRepository PrintSettingsRepository { get; private set; } = new PrintSettingsRepository();
        /// <summary>
        /// Every repository starts on an empty list, so Reset, ExportData and the merge helpers can
        /// call into any of them before the first import has supplied data.
        /// </summary>
        public IEdgeConnectionRepository EdgeConnectionRepository { get; private set; } = new EdgeConnectionRepository(new List<IEdgeConnection>());
        public IGridLineRepository GridLineRepository { get; private set; } = new GridLineRepository(new List<IGridLine>());
        public ILoadCaseRepository LoadCaseRepository { get; private set; } = new LoadCaseRepository(new List<ILoadCase>());

        public ILoadCombinationLoadCaseRepository LoadCombinationLoadCaseRepository { get; private set; } =
            new LoadCombinationLoadCaseRepository(new List<ILoadCombinationLoadCase>());

        public ILoadCombinationRepository LoadCombinationRepository { get; private set; } =
            new LoadCombinationRepository(new List<ILoadCombination>());

        public IPointLoadRepository PointLoadRepository { get; private set; } = new PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.Loads.PointLoadRepository(new List<IPointLoad>());
        public ILineLoadRepository LineLoadRepository { get; private set; } = new PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.Loads.LineLoadRepository(new List<ILineLoad3D>());
        public IBarShellResultRepository BarShellResultRepository { get; private set; } = new BarShellResultRepository(new List<IBarShellResult>());
        /// <summary>
        /// Same class as PointLoadRepository, but a separate instance, so cover point loads are
        /// stored and exported apart from the general point loads. CoverLineLoadRepository below
        /// does the same for line loads.
        /// </summary>
        public IPointLoadRepository CoverPointLoadRepository { get; private set; } = new PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.Loads.PointLoadRepository(new List<IPointLoad>());
        public ILineLoadRepository CoverLineLoadRepository { get; private set; } = new PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.Loads.LineLoadRepository(new List<ILineLoad3D>());
        public ILineSupportRepository LineSupportRepository { get; private set; } = new LineSupportRepository(new List<ILineSupport>());
        public IPointSupportRepository PointSupportRepository { get; private set; } = new PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.Supports.PointSupportRepository(new List<IPointSupport>());
        public IPointSupportResultRepository PointSupportResultRepository { get; private set; } =
            new PointSupportResultRepository(new List<IPointSupportResult>());
        public IPointConnectionRepository PointConnectionRepository { get; private set; } =
            new PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.PointConnections.PointConnectionRepository(new List<IPointConnection>());
        public IPointConnectionTypeRepository PointConnectionTypeRepository { get; private set; } =
            new PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.PointConnections.PointConnectionTypeRepository(new List<IPointConnectionType>());
        public IMaterialRepository MaterialRepository { get; private set; } = new MaterialRepository(new List<IMaterial>());
        public IConcreteMaterialRepository ConcreteMaterialRepository { get; private set; } = new ConcreteMaterialMaterialRepository(new List<IConcrete>());
        public ISteelMaterialRepository SteelMaterialRepositoryRepository { get; private set; } = new SteelMaterialMaterialRepository(new List<ISteel>());
        public ITimberMaterialRepository TimberMaterialRepository { get; private set; } = new TimberMaterialMaterialRepository(new List<ITimber>());
        
        public ISectionRepository SectionRepository { get; private set; } = new SectionRepository(new List<ISection>());
        public ISectionMaterialRepository SectionMaterialRepository { get; private set; } = new SectionMaterialRepository(new List<ISectionMaterial>());
        public ISlabRepository SlabRepository { get; private set; } = new SlabRepository(new List<ISlabMark>());
        public IPanelRepository PanelRepository { get; private set; } = new PanelRepository(new List<IPanelMark>());
        public ICoverRepository CoverRepository { get; private set; } = new CoverRepository(new List<ICoverMark>());
        public IFictitiousShellRepository FictitiousShellRepository { get; private set; } = new FictitiousShellRepository(new List<IFictitiousShellMark>());
        public IBarRepository BarRepository { get; private set; } = new BarRepository(new List<IBarMark>());
        public IFictitiousBarRepository FictitiousBarRepository { get; private set; } = new FictitiousBarRepository(new List<IFictitiousBarMark>());
        public IStoreyRepository StoreyRepository { get; private set; } = new StoreyRepository(new List<IStorey>());
        public IFEMResultRepository FEMResultRepository { get; private set; } = new FEMResultRepository(new List<IFEMResult>());
        /// <summary>
        /// Holds IFEMResult items like FEMResultRepository, but in its own store, which is exported
        /// as BarResults.
        /// </summary>
        public IBarResultRepository BarResultRepository { get; private set; } = new BarResultRepository(new List<IFEMResult>());
        public IDimensionResultRepository DimensionResultRepository { get; private set; } =  new DimensionResultRepository(new List<IDimensionResult>());

        /// <summary>
        /// The three injected repositories are assigned before DefaultStartUp runs because that
        /// method reads PrefabSettingsRepository. Calling it first would find the property still
        /// null.
        /// </summary>
        public UnitOfWork(IDefaultProjectInformationRepository defaultProjectInformationRepository, IPrefabSettingsRepository prefabSettingsRepository, IElementRepository elementRepository)
        {
            DefaultProjectInformationRepository = defaultProjectInformationRepository;
            PrefabSettingsRepository = prefabSettingsRepository;
            ElementRepository = elementRepository;

            DefaultStartUp();
        }

        /// <summary>
        /// Only read, never replaced or reset here. It is the source of the defaults applied at
        /// construction.
        /// </summary>
        public IPrefabSettingsRepository PrefabSettingsRepository { get; }
        /// <summary>
        /// Never replaced. ImportData updates it in place, and Reset leaves it untouched.
        /// </summary>
        public IDefaultProjectInformationRepository DefaultProjectInformationRepository { get; }
        /// <summary>
        /// The injected instance is used only until the first ImportData, which replaces it with a
        /// new ElementRepository built from the merged incoming elements.
        /// </summary>
        public IElementRepository ElementRepository { get; private set; }
        public long Size { get; set; }

        /// <summary>
        /// The order of steps matters. First decide whether this is the same project, clear
        /// everything if it is not, update the settings repositories in place, then rebuild every
        /// data repository from the context. The merge helpers run as arguments, while the old
        /// element and load combination repositories are still assigned.
        /// </summary>
        public bool ImportData(DimensionContext dimensionContext)
        {
            // Must be set before SetLoadCombinations and MergeElements are evaluated further down,
            // because both return the input unchanged unless it is true.
            isSameFile = IsSameFile(dimensionContext);

            if (!isSameFile)
            {
                // A different project starts from empty repositories, so nothing from the previous
                // model can leak into the merge helpers or into repositories the context does not
                // rebuild.
                Reset();
            }

            // The flag is true for the same project, or when the held project Guid is empty. After
            // a Reset, that Guid is read from the freshly created
            // OtherProjectInformationRepository, not from the one used before.
            DefaultProjectInformationRepository.UpdateAllDefaultProjectInformation(dimensionContext.DefaultProjectInformation,isSameFile || OtherProjectInformationRepository.GetGuid() == Guid.Empty);
            OtherProjectInformationRepository.UpdateAllOtherProjectInformation(dimensionContext.OtherProjectInformation, isSameFile);
            PrintSettingsRepository.SetAllPrintSettings(dimensionContext.PrintSettings, isSameFile);

            // From here on, each repository is a new instance wrapping the incoming collection. A
            // reference to a repository taken from one of these properties before the import still
            // points to the old instance.
            MaterialRepository = new MaterialRepository(dimensionContext.Materials);
            ConcreteMaterialRepository = new ConcreteMaterialMaterialRepository(dimensionContext.Concrete);
            SteelMaterialRepositoryRepository = new SteelMaterialMaterialRepository(dimensionContext.Steel);
            TimberMaterialRepository = new TimberMaterialMaterialRepository(dimensionContext.Timber);
            GridLineRepository = new GridLineRepository(dimensionContext.GridLines);
            StoreyRepository = new StoreyRepository(dimensionContext.Storeys);
            
            LoadCaseRepository = new LoadCaseRepository(dimensionContext.LoadCases);
            // C# evaluates the argument before the assignment, so SetLoadCombinations still reads
            // the previous LoadCombinationRepository. Assigning first would make every combination
            // look up itself.
            LoadCombinationRepository = new LoadCombinationRepository(SetLoadCombinations(dimensionContext.LoadCombinations));
            // The null-conditional ToList builds a new list, or passes null on to the constructor
            // when the context has no such collection.
            LoadCombinationLoadCaseRepository = new LoadCombinationLoadCaseRepository(dimensionContext.LoadCombinationLoadCases?.ToList());
            PointLoadRepository = new PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.Loads.PointLoadRepository(dimensionContext.PointLoads?.ToList());
            LineLoadRepository = new PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.Loads.LineLoadRepository(dimensionContext.LineLoads?.ToList());
            
            SectionRepository = new SectionRepository(dimensionContext.Sections);
            SectionMaterialRepository = new SectionMaterialRepository(dimensionContext.SectionMaterials);
            // As with load combinations, MergeElements runs while ElementRepository is still the
            // previous instance, so it can copy flags from the elements held before this import.
            ElementRepository = new ElementRepository(MergeElements(dimensionContext.Elements));

            SlabRepository = new SlabRepository(dimensionContext.SlabMarks);
            PanelRepository = new PanelRepository(dimensionContext.PanelMarks);
            CoverRepository = new CoverRepository(dimensionContext.CoverMarks);
            
            EdgeConnectionRepository = new EdgeConnectionRepository(dimensionContext.EdgeConnections);
            BarRepository = new BarRepository(dimensionContext.BarMarks);
            FictitiousShellRepository = new FictitiousShellRepository(dimensionContext.FictitiousShellMarks);
            FictitiousBarRepository = new FictitiousBarRepository(dimensionContext.FictitiousBarMarks);
            FEMResultRepository = new FEMResultRepository(dimensionContext.FEMResults.ToList());
            BarResultRepository = new BarResultRepository(dimensionContext.BarResults?.ToList());
            BarShellResultRepository = new BarShellResultRepository(dimensionContext.BarShellResults);
            DimensionResultRepository = new DimensionResultRepository(dimensionContext.DimensionResults?.ToList());
            // Cover loads come from their own context collections and fill the cover-specific
            // repositories, not PointLoadRepository or LineLoadRepository.
            CoverPointLoadRepository = new PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.Loads.PointLoadRepository(dimensionContext.CoverPointLoads?.ToList());
            CoverLineLoadRepository = new PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.Loads.LineLoadRepository(dimensionContext.CoverLineLoads?.ToList());
            LineSupportRepository = new LineSupportRepository(dimensionContext.LineSupports);
            PointSupportRepository = new PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.Supports.PointSupportRepository(dimensionContext.PointSupports);
            PointSupportResultRepository = new PointSupportResultRepository(dimensionContext.PointSupportResults);
            PointConnectionRepository = new PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.PointConnections.PointConnectionRepository(dimensionContext.PointConnections);
            PointConnectionTypeRepository = new PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.PointConnections.PointConnectionTypeRepository(dimensionContext.PointConnectionTypes);
            
            // No path returns false. A failure in any step surfaces only as an exception, which
            // can leave the repositories partly rebuilt.
            return true;
        }

        /// <summary>
        /// Builds a DimensionContext by calling GetAll on every repository, including the injected
        /// default project information one. ConvertToDto then turns it into the transfer shape.
        /// </summary>
        public DimensionContextDto ExportData()
        {
            var dimensionContext = new DimensionContext
            {
                DefaultProjectInformation = DefaultProjectInformationRepository.GetAllDefaultProjectInformation(),
                OtherProjectInformation = OtherProjectInformationRepository.GetAllOtherProjectInformation(),
                PrintSettings = PrintSettingsRepository.GetAllPrintSettings(),
                Materials = MaterialRepository.GetAll(),
                Concrete = ConcreteMaterialRepository.GetAll(),
                Steel = SteelMaterialRepositoryRepository.GetAll(),
                Timber = TimberMaterialRepository.GetAll(),
                GridLines = GridLineRepository.GetAll(),
                Storeys = StoreyRepository.GetAll(),
                LoadCases = LoadCaseRepository.GetAll(),
                LoadCombinationLoadCases = LoadCombinationLoadCaseRepository.GetAll(),
                LoadCombinations = LoadCombinationRepository.GetAll(),
                PointLoads = PointLoadRepository.GetAll(),
                LineLoads = LineLoadRepository.GetAll(),
                Sections = SectionRepository.GetAll(),
                SectionMaterials = SectionMaterialRepository.GetAll(),
                Elements = ElementRepository.GetAll(),
                SlabMarks = SlabRepository.GetAll(),
                PanelMarks = PanelRepository.GetAll(),
                CoverMarks = CoverRepository.GetAll(),
                BarMarks = BarRepository.GetAll(),
                FictitiousBarMarks = FictitiousBarRepository.GetAll(),
                FictitiousShellMarks = FictitiousShellRepository.GetAll(),
                EdgeConnections = EdgeConnectionRepository.GetAll(),
                FEMResults = FEMResultRepository.GetAll(),
                BarResults = BarResultRepository.GetAll(),
                DimensionResults = DimensionResultRepository.GetAll(),
                BarShellResults = BarShellResultRepository.GetAll(),
                CoverPointLoads = CoverPointLoadRepository.GetAll(),
                CoverLineLoads = CoverLineLoadRepository.GetAll(),
                LineSupports = LineSupportRepository.GetAll(),
                PointSupports = PointSupportRepository.GetAll(),
                PointSupportResults = PointSupportResultRepository.GetAll(),
                PointConnections = PointConnectionRepository.GetAll(),
                PointConnectionTypes = PointConnectionTypeRepository.GetAll()
            };

            return dimensionContext.ConvertToDto();
        }

        /// <summary>
        /// Only OtherProjectInformationRepository and PrintSettingsRepository are replaced. Every
        /// other data repository is emptied in place. The new settings instances do not receive the
        /// prefab defaults that DefaultStartUp applied, because that method is only called from the
        /// constructor. DefaultProjectInformationRepository and PrefabSettingsRepository are left
        /// as they are.
        /// </summary>
        public void Reset()
        {
            OtherProjectInformationRepository = new OtherProjectInformationRepository();
            PrintSettingsRepository = new PrintSettingsRepository();
            
           // RemoveAll acts on whichever instance each property holds now. For ElementRepository,
           // that is the injected one before the first import and the import-built one afterwards.
           EdgeConnectionRepository.RemoveAll();
            ElementRepository.RemoveAll();
            GridLineRepository.RemoveAll();
           LoadCaseRepository.RemoveAll();
           LoadCombinationLoadCaseRepository.RemoveAll();
           LoadCombinationRepository.RemoveAll();
            PointLoadRepository.RemoveAll();
           LineLoadRepository.RemoveAll();
            CoverPointLoadRepository.RemoveAll();
            CoverLineLoadRepository.RemoveAll();
            LineSupportRepository.RemoveAll();
            PointSupportRepository.RemoveAll();
            MaterialRepository.RemoveAll();
            ConcreteMaterialRepository.RemoveAll();
            SteelMaterialRepositoryRepository.RemoveAll();
            TimberMaterialRepository.RemoveAll();
            SectionRepository.RemoveAll();
            SectionMaterialRepository.RemoveAll();
            SlabRepository.RemoveAll();
            PanelRepository.RemoveAll();
            CoverRepository.RemoveAll();
            FictitiousShellRepository.RemoveAll();
            BarRepository.RemoveAll();
            FictitiousBarRepository.RemoveAll();
            StoreyRepository.RemoveAll();
            FEMResultRepository.RemoveAll();
            BarResultRepository.RemoveAll();
            DimensionResultRepository.RemoveAll();
            BarShellResultRepository.RemoveAll();
            PointSupportResultRepository.RemoveAll();
            PointConnectionRepository.RemoveAll();
            PointConnectionTypeRepository.RemoveAll();
        }
        
        /// <summary>
        /// Two contexts count as the same project only when the incoming project Guid is non-empty
        /// and equals the Guid held by OtherProjectInformationRepository.
        /// </summary>
        private bool IsSameFile(DimensionContext dimensionContext)
        {
            // An empty incoming Guid never matches. If both the held and the incoming Guid are
            // empty, the result is still false, so the import resets instead of merging.
            if (dimensionContext.OtherProjectInformation.Guid == Guid.Empty)
            {
                return false;
            }

            return OtherProjectInformationRepository.GetGuid() == dimensionContext.OtherProjectInformation.Guid;
        }

        /// <summary>
        /// For the same project, copies the Print choice from the stored combination with the same
        /// Guid onto the incoming one. Otherwise the input is returned untouched.
        /// </summary>
        private IEnumerable<ILoadCombination> SetLoadCombinations(IEnumerable<ILoadCombination> loadCombinations)
        {
            if (!isSameFile)
            {
                return loadCombinations;
            }

            // The sequence is materialized once, so the loop and the returned list refer to the
            // same objects and the Print changes are kept.
            var loadCombinationList = loadCombinations.ToList();
            
            foreach (var loadCombination in loadCombinationList)
            {
                var otherLoadCombination = LoadCombinationRepository.Get(loadCombination.Guid);
                // Only active stored combinations pass their choice on. For example, if the stored
                // combination G is active with Print false and the incoming G has Print true, the
                // result is false. If stored G is inactive, the incoming true is kept. Guids with
                // no stored match also keep their incoming value.
                if (otherLoadCombination != null && otherLoadCombination.Active)
                {
                    loadCombination.Print = otherLoadCombination.Print;
                }
            }

            return loadCombinationList;
        }
        
        /// <summary>
        /// For the same project, copies the stabilizing and printed flags from stored elements with
        /// matching Guids, then turns printing off for whole planes. For a different project, the
        /// elements are returned as given, with no plane rule applied.
        /// </summary>
        private IEnumerable<IElement> MergeElements(IEnumerable<IElement> elements)
        {
            if (!isSameFile)
            {
                return elements;
            }

            var elementList = elements.ToList();
            
            foreach (var element in elementList)
            {
                // Elements whose Guid is not in the current ElementRepository keep the flag values
                // they arrived with.
                var otherElement = ElementRepository.Get(element.Guid);
                if (otherElement != null)
                {
                    element.IsStabilizingElement = otherElement.IsStabilizingElement;
                    element.IsElementPrinted = otherElement.IsElementPrinted;
                }
            }
            
            // The plane rule runs after the flags are copied, so a single element left unprinted
            // in the previous model switches off its whole plane. For example, a plane holding
            // three elements where one has IsElementPrinted false ends up with all three false,
            // while a plane where all are true is unchanged.
            var elementPlanes = elementList.GetUniquePlanes();
            foreach (var plane in elementPlanes)
            {
                var elementsOnPlane = elementList.GetOnPlane(plane).ToList();
                if (elementsOnPlane.Any(x => !x.IsElementPrinted))
                {
                    foreach (var elementOnPlane in elementsOnPlane)
                    {
                        elementOnPlane.IsElementPrinted = false;
                    }
                }
            }

            return elementList;
        }

        /// <summary>
        /// Copies each prefab default into the project information and print settings repositories.
        /// It runs only from the constructor, so it sets starting values that a later import or
        /// reset can replace.
        /// </summary>
        private void DefaultStartUp()
        {
            // The redistribution type, compression zone and national annex come straight from
            // PrefabSettingsRepository. Everything below comes from its nested PrintSettings.
            OtherProjectInformationRepository.SetRedistributionType(PrefabSettingsRepository.GetRedistributionType());
            OtherProjectInformationRepository.SetCompressionZone(PrefabSettingsRepository.GetCompressionZone());
            OtherProjectInformationRepository.SetNationalAnnex(PrefabSettingsRepository.GetNationalAnnex());

            // Each print option is copied one to one from the prefab print settings, so a new
            // option needs both a getter there and a matching setter call here.
            PrintSettingsRepository.SetPrintFormat(PrefabSettingsRepository.PrintSettings.GetPrintFormat());
            PrintSettingsRepository.SetPrintCompanyLogo(PrefabSettingsRepository.PrintSettings.GetPrintCompanyLogo());
            PrintSettingsRepository.SetPrintUserInformation(PrefabSettingsRepository.PrintSettings.GetPrintUserInformation());
            PrintSettingsRepository.SetPrintElevations(PrefabSettingsRepository.PrintSettings.GetPrintElevations());
            PrintSettingsRepository.SetPrintMaximumElevations(PrefabSettingsRepository.PrintSettings.GetPrintMaximumElevations());
            PrintSettingsRepository.SetPrintFloorPlan(PrefabSettingsRepository.PrintSettings.GetPrintFloorPlan());
            PrintSettingsRepository.SetFloorPlanOneLoadCombinationPerPage(PrefabSettingsRepository.PrintSettings.GetFloorPlanOneLoadCombinationPerPage());
            PrintSettingsRepository.SetFloorPlanAllLoadCombinationsInOne(PrefabSettingsRepository.PrintSettings.GetFloorPlanAllLoadCombinationsInOne());
            PrintSettingsRepository.SetFloorPlanMaximumLoadCombinationType(PrefabSettingsRepository.PrintSettings.GetFloorPlanMaximumLoadCombinationType());
            PrintSettingsRepository.SetIsAllStoreysPrintedInSinglePage(PrefabSettingsRepository.PrintSettings.GetIsAllStoreysPrintedInSinglePage());
            PrintSettingsRepository.SetPrintTableOfContents(PrefabSettingsRepository.PrintSettings.GetPrintTableOfContents());
            PrintSettingsRepository.SetPrintEquilibriumCheck(PrefabSettingsRepository.PrintSettings.GetPrintEquilibriumCheck());
            PrintSettingsRepository.SetPrintCalculationChecks(PrefabSettingsRepository.PrintSettings.GetPrintCalculationChecks());
            PrintSettingsRepository.SetPrintToolTipsTip(PrefabSettingsRepository.PrintSettings.GetPrintToolTipsTip());
            PrintSettingsRepository.SetPaperOrientationOptimization(PrefabSettingsRepository.PrintSettings.GetPaperOrientationOptimization());
            PrintSettingsRepository.SetDrawingPaperSize(PrefabSettingsRepository.PrintSettings.GetDrawingPaperSize());
            PrintSettingsRepository.SetPrintBeams(PrefabSettingsRepository.PrintSettings.GetPrintBeams());
            PrintSettingsRepository.SetPrintColumns(PrefabSettingsRepository.PrintSettings.GetPrintColumns());
            PrintSettingsRepository.SetPrintFictitiousBars(PrefabSettingsRepository.PrintSettings.GetPrintFictitiousBars());
            PrintSettingsRepository.SetPrintBarsAllLoadCombinations(PrefabSettingsRepository.PrintSettings.GetPrintBarsAllLoadCombinations());
            PrintSettingsRepository.SetPrintBarsAbsMaxMin(PrefabSettingsRepository.PrintSettings.GetPrintBarsAbsMaxMin());
        }
    }
}
