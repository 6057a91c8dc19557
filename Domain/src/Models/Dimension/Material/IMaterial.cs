/*
 * A material as a model with a name, a MaterialType and a MaterialPropertyGuid; the per-material
 * strength data is declared separately in the Types interfaces.
 */
using System;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.SectionMaterial;

namespace Domain.Models.Dimension.Material
{
    public interface IMaterial : IModel
    {
        #region Properties
        string Name { get; set; }
        MaterialType MaterialType { get; set; }
        Guid MaterialPropertyGuid { get; set; }
        #endregion
    }
}
