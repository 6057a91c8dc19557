using Common.InversionOfControl.FluentAPI;
using System.Collections.Generic;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Element;

namespace Domain.Services.Selector.Elements
{
    /// <summary>
    /// Selector for shell elements.
    /// </summary>
    public interface IShellSelector : ISelectAll<IEnumerable<IElementDefinition<ICoverMark>>>
    {
        /// <summary>
        /// Selector of panels and fictitious shells.
        /// </summary>
        IEnumerable<IElementDefinition<ICoverMark>> GetCovers();
        /// <summary>
        /// Selector of walls.
        /// </summary>
        IEnumerable<IElementDefinition<ISlabMark>> GetWalls();
        /// <summary>
        /// Selector of plates.
        /// </summary>
        IEnumerable<IElementDefinition<ISlabMark>> GetPlates();
        /// <summary>
        /// Selector of profiled plates.
        /// </summary>
        IEnumerable<IElementDefinition<IPanelMark>> GetProfiledPlates();
        /// <summary>
        /// Selector of fictitious elements.
        /// </summary>
        IEnumerable<IElementDefinition<IFictitiousShellMark>> GetFictitiousShells();
        /// <summary>
        /// Selector of slabs, plates and walls.
        /// </summary>
        IEnumerable<IElementDefinition<ISlabMark>> GetSlabMarks();
        /// <summary>
        /// Selector of walls, plates and slabs.
        /// </summary>
        IEnumerable<IElementDefinition<ISlabMark>> GetPhysicalMarks();
        /// <summary>
        /// Selector of all FEM shells (slabs, plates, walls and panels).
        /// </summary>
        IEnumerable<IElementDefinition<ICoverMark>> GetFEMMarks();
    }
}
