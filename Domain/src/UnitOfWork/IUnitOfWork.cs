/*
 * Groups the domain's repositories behind get-only properties and moves the whole model in and out
 * in one step. ImportData reads a DimensionContext and ExportData builds a DimensionContextDto
 * from what the repositories hold. Reset works on the same held data, and Size is a settable
 * figure exposed next to them. ImportData and ExportData use different types, so the output of one
 * cannot be passed straight back to the other.
 */
using Common.Services.ProjectInformation;
using Domain.DataTransferObject;
using Domain.Models.Dimension;
using Domain.UnitOfWork.Repository;
using Domain.UnitOfWork.Repository.ElementTypes;
using Domain.UnitOfWork.Repository.Loads;
using Domain.UnitOfWork.Repository.Material;
using Domain.UnitOfWork.Repository.PointConnections;
using Domain.UnitOfWork.Repository.PrefabSettings;
using Domain.UnitOfWork.Repository.Supports;

namespace Domain.UnitOfWork {
    public interface IUnitOfWork {
        /// <summary>
        /// IPrefabSettingsRepository and IOtherProjectInformationRepository do not extend
        /// IRepository, so the generic Get, Add and Remove calls are not available on these two
        /// properties.
        /// </summary>
        IPrefabSettingsRepository PrefabSettingsRepository { get; }
        IDefaultProjectInformationRepository DefaultProjectInformationRepository { get; }
        IOtherProjectInformationRepository OtherProjectInformationRepository { get; }
        IPrintSettingsRepository PrintSettingsRepository { get; }
        IEdgeConnectionRepository EdgeConnectionRepository { get; }
        IElementRepository ElementRepository { get; }
        IGridLineRepository GridLineRepository { get; }
        ILoadCaseRepository LoadCaseRepository { get; }
        ILoadCombinationLoadCaseRepository LoadCombinationLoadCaseRepository { get; }
        ILoadCombinationRepository LoadCombinationRepository { get; }
        IPointLoadRepository PointLoadRepository { get; }
        ILineLoadRepository LineLoadRepository { get; }
        IMaterialRepository MaterialRepository { get; }
        IConcreteMaterialRepository ConcreteMaterialRepository { get; }
        ISteelMaterialRepository SteelMaterialRepositoryRepository { get; }
        ITimberMaterialRepository TimberMaterialRepository { get; }
        ISectionRepository SectionRepository { get; }
        ISectionMaterialRepository SectionMaterialRepository { get; }
        ISlabRepository SlabRepository { get; }
        IPanelRepository PanelRepository { get; }
        ICoverRepository CoverRepository { get; }
        IFictitiousShellRepository FictitiousShellRepository { get; }
        IBarRepository BarRepository { get; }
        IFictitiousBarRepository FictitiousBarRepository { get; }
        IStoreyRepository StoreyRepository { get; }
        /// <summary>
        /// Shares IRepository&lt;IFEMResult&gt; with BarResultRepository, and both declare
        /// GetBarReactionsAlongAxis and GetBarReactionAtPlaneIntersection, so check which property
        /// a caller uses.
        /// </summary>
        IFEMResultRepository FEMResultRepository { get; }
        IBarResultRepository BarResultRepository { get; }
        IDimensionResultRepository DimensionResultRepository { get; }
        IBarShellResultRepository BarShellResultRepository { get; }
        /// <summary>
        /// Has the same interface type as PointLoadRepository, and CoverLineLoadRepository matches
        /// LineLoadRepository, so the compiler will not catch a swap between them; pick the
        /// property by name.
        /// </summary>
        IPointLoadRepository CoverPointLoadRepository { get; }
        ILineLoadRepository CoverLineLoadRepository { get; }
        ILineSupportRepository LineSupportRepository { get; }
        IPointSupportRepository PointSupportRepository { get; }
        IPointSupportResultRepository PointSupportResultRepository { get; }
        IPointConnectionRepository PointConnectionRepository { get; }
        IPointConnectionTypeRepository PointConnectionTypeRepository { get; }

        /// <summary>
        /// Amount of memory used
        /// </summary>
        long Size { get; set; }

        /// <summary>
        /// Gets a list of all elements and then places them in the operation handler
        /// </summary>
        /// <param name="dimensionContext"></param>
        /// <returns>True if modified, false if no modifications</returns>
        bool ImportData(DimensionContext dimensionContext);

        /// <summary>
        /// Construct a data contract from all objects in the dictionaries, and custom data
        /// </summary>
        /// <returns></returns>
        DimensionContextDto ExportData();

        /// <summary>
        /// Clear all dictionaries
        /// </summary>
        void Reset();
    }
}
