/*
 * Serves shell elements from the building selector's current element lists, grouping them by kind:
 * slab marks are walls and plates, physical marks add profiled plates, FEM marks add fictitious
 * shells, and SelectAll adds covers. Each call reads buildingSelector.ElementsObject afresh, so
 * results follow whatever that selector holds at the time.
 */
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Element;
using Domain.Services.Selector.Elements;
using PrefabPrint.Services.Selector;
using System.Collections.Generic;

namespace PrefabPrint.Services.Shell;

public class ShellSelector : IShellSelector
{
    private readonly BuildingSelector buildingSelector;

    public ShellSelector(BuildingSelector buildingSelector) => this.buildingSelector = buildingSelector;
    /// <summary>
    /// The single-kind getters return the stored lists themselves, typed as IEnumerable, so no copy
    /// is made.
    /// </summary>
    public IEnumerable<IElementDefinition<ICoverMark>> GetCovers() => buildingSelector.ElementsObject.Covers;

    public IEnumerable<IElementDefinition<ISlabMark>> GetWalls() => buildingSelector.ElementsObject.Walls;

    public IEnumerable<IElementDefinition<ISlabMark>> GetPlates() => buildingSelector.ElementsObject.Plates;

    public IEnumerable<IElementDefinition<IPanelMark>> GetProfiledPlates() =>
        buildingSelector.ElementsObject.ProfiledPlates;

    public IEnumerable<IElementDefinition<IFictitiousShellMark>> GetFictitiousShells() =>
        buildingSelector.ElementsObject.FictitiousShells;

    /// <summary>
    /// Combined getters build a new list on each call, here in the order walls then plates.
    /// </summary>
    public IEnumerable<IElementDefinition<ISlabMark>> GetSlabMarks()
    {
        var result = new List<IElementDefinition<ISlabMark>>();
        result.AddRange(GetWalls());
        result.AddRange(GetPlates());
        return result;
    }

    public IEnumerable<IElementDefinition<ISlabMark>> GetPhysicalMarks()
    {
        var result = new List<IElementDefinition<ISlabMark>>();
        result.AddRange(GetSlabMarks());
        result.AddRange(GetProfiledPlates());
        return result;
    }

    public IEnumerable<IElementDefinition<ICoverMark>> GetFEMMarks()
    {
        var result = new List<IElementDefinition<ICoverMark>>();
        result.AddRange(GetPhysicalMarks());
        result.AddRange(GetFictitiousShells());
        return result;
    }

    /// <summary>
    /// Order is covers, fictitious shells, walls, plates, profiled plates; nothing is deduplicated,
    /// so an element stored in two lists appears twice.
    /// </summary>
    public IEnumerable<IElementDefinition<ICoverMark>> SelectAll()
    {
        var result = new List<IElementDefinition<ICoverMark>>();
        result.AddRange(GetCovers());
        result.AddRange(GetFictitiousShells());
        result.AddRange(GetPhysicalMarks());
        return result;
    }
}
