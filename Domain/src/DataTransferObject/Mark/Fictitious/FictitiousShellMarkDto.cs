/*
 * A fictitious shell: cover geometry plus a density, with membrane, flexural and shear stiffness
 * given directly as FEM stiffness objects.
 */
using Domain.DataTransferObject.Mark;
using Domain.DataTransferObject.Mark.Covers;
using Domain.DataTransferObject.Stiffness;

namespace Domain.DataTransferObject.Mark.Fictitious
{
    public class FictitiousShellMarkDto : CoverMarkDto
    {
        public double Density { get; set; }
        public MatrixStiffnessFEMDto MembraneStiffness { get; set; }
        public MatrixStiffnessFEMDto FlexuralStiffness { get; set; }
        public ShearStiffnessFEMDto ShearStiffness { get; set; }
    }
}
