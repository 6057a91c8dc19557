/*
 * Holds the elements picked for one selection, grouped by kind into public mutable lists, plus
 * anchorages. DeepCopy gives a new object built from copies of the lists, ShallowCopy shares the
 * list instances with the original, and Clear empties the lists in place and returns the same
 * object, so every holder of a list reference, including a shallow copy, sees it emptied.
 */
using Common.ExtensionMethods;
using Common.FileManagement;
using Common.Interfaces.Common;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Element;
using System.Collections.Generic;

namespace PrefabPrint.Services.Selector;

public class ElementsObject : ICloneable<ElementsObject>, IClear<ElementsObject>
{
    /// <summary>
    /// Every field starts with a new list, so a fresh instance never holds a null list; being
    /// public fields, they can still be reassigned later.
    /// </summary>
    public IList<IElementDefinition<IFictitiousBarMark>> IntersectingFictitiousBars =
        new List<IElementDefinition<IFictitiousBarMark>>();

    public IList<IElementDefinition<IBarMark>> IntersectingBars = new List<IElementDefinition<IBarMark>>();
    public IList<IElementDefinition<IFictitiousBarMark>> FictitiousBars = new List<IElementDefinition<IFictitiousBarMark>>();
    public IList<IElementDefinition<IBarMark>> Beams = new List<IElementDefinition<IBarMark>>();
    public IList<IElementDefinition<IBarMark>> Columns = new List<IElementDefinition<IBarMark>>();
    public IList<IElementDefinition<IBarMark>> Trusses = new List<IElementDefinition<IBarMark>>();
    public IList<IElementDefinition<ICoverMark>> Covers = new List<IElementDefinition<ICoverMark>>();
    public IList<IElementDefinition<ISlabMark>> Walls = new List<IElementDefinition<ISlabMark>>();
    public IList<IElementDefinition<ISlabMark>> Plates = new List<IElementDefinition<ISlabMark>>();
    public IList<IElementDefinition<IPanelMark>> ProfiledPlates = new List<IElementDefinition<IPanelMark>>();
    public IList<IElementDefinition<IFictitiousShellMark>> FictitiousShells = new List<IElementDefinition<IFictitiousShellMark>>();
    public IList<IAnchorage> Anchorage = new List<IAnchorage>();

    /// <summary>
    /// Builds a new object whose every list is the result of that list's DeepCopy, covering all
    /// twelve lists.
    /// </summary>
    public ElementsObject DeepCopy() => new()
    {
        FictitiousBars = FictitiousBars.DeepCopy(),
        Beams = Beams.DeepCopy(),
        Columns = Columns.DeepCopy(),
        Trusses = Trusses.DeepCopy(),
        Covers = Covers.DeepCopy(),
        Walls = Walls.DeepCopy(),
        Plates = Plates.DeepCopy(),
        ProfiledPlates = ProfiledPlates.DeepCopy(),
        FictitiousShells = FictitiousShells.DeepCopy(),
        IntersectingBars = IntersectingBars.DeepCopy(),
        IntersectingFictitiousBars = IntersectingFictitiousBars.DeepCopy(),
        Anchorage = Anchorage.DeepCopy(),
    };

    /// <summary>
    /// MemberwiseClone copies only the field references, so the clone and the original point at the
    /// same twelve lists.
    /// </summary>
    public ElementsObject ShallowCopy() => (ElementsObject)MemberwiseClone();

    /// <summary>
    /// Returns this so a call can be chained, for example ShallowCopy of a cleared object.
    /// </summary>
    public ElementsObject Clear()
    {
        IntersectingFictitiousBars.Clear();
        IntersectingBars.Clear();
        FictitiousBars.Clear();
        Beams.Clear();
        Columns.Clear();
        Trusses.Clear();
        Covers.Clear();
        Walls.Clear();
        Plates.Clear();
        ProfiledPlates.Clear();
        FictitiousShells.Clear();
        Anchorage.Clear();
        return this;
    }
}
