/*
 * A cross-section with a name, section and material types, three name parts, and an IGeometry that
 * gives its outer contour and holes, whose Area and CenterOfGravity queries apply to it.
 */
using System;
using Domain.Models.Dimension.GeometryParts;
using Common.FileManagement;
using Domain.DataTransferObject.Enums;

namespace Domain.Models.Dimension.Section
{
    public interface ISection : IModel, ICloneable<ISection>
    {
        #region Properties
        string Name { get; set; }
        SectionType SectionType { get; set; }
        MaterialType MaterialType { get; set; }

        string NameCode { get; set; }
        string NameType { get; set; }
        string NameSize { get; set; }
        IGeometry Geometry { get; set; }
        #endregion
    }
}
