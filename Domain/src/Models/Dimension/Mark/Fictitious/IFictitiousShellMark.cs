/*
 * A cover mark with geometry plus density and FEM stiffness data. Membrane and flexural stiffness
 * share the same four-term matrix type, while shear uses a two-term type with XZ and YZ.
 */
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Material.Types;
using Domain.Models.Dimension.SectionMaterial;
using Domain.Models.Dimension.Stiffness;
using Common;
using Common.Geometry;
using Common.Interfaces;

namespace Domain.Models.Dimension.Mark.Fictitious
{
    public interface IFictitiousShellMark : ICoverMark
    {
        #region Properties
        double Density { get; set; }
        IMatrixStiffnessFEM MembraneStiffness { get; set; }
        IMatrixStiffnessFEM FlexuralStiffness { get; set; }
        IShearStiffnessFEM ShearStiffness { get; set; }
        #endregion
    }
}
