/*
 * One part of a composite section: a material Guid placed at an X and Y offset.
 */
using System;
using Common.Geometry;

namespace Domain.Models.Dimension.Section.Composite
{
    public interface ISectionComposite : IModel
    {
        #region Properties
        Guid Material { get; set; }
        double OffsetX { get; set; }
        double OffsetY { get; set; }
        #endregion
    }
}
