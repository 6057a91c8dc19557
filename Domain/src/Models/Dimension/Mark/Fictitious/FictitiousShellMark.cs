/*
 * Cover mark that also carries a surface density and membrane, flexural and shear stiffness,
 * building each from its data-transfer object and copying or converting them together with the
 * inherited geometry. The empty constructor leaves the three stiffness properties unset.
 */
namespace Domain.Models.Dimension.Mark.Fictitious
{
    using DataTransferObject.Mark.Fictitious;
    using Stiffness;
    using Covers;
    using Common.Geometry;

    /// <summary>
    /// Represents fictional types of surface markings. Design mark with 3D stiffness.
    /// </summary>
    public class FictitiousShellMark : CoverMark, IFictitiousShellMark, IDto<FictitiousShellMarkDto>
    {
        /// <summary>
        /// Leaves the stiffness properties null, and DeepCopy and ConvertToDto both need them set
        /// before they are called.
        /// </summary>
        public FictitiousShellMark()
        {
        }

        public FictitiousShellMark(FictitiousShellMarkDto dto)
        {
            Guid = dto.Guid;
            Type = dto.Type;
            Name = dto.Name;
            Density = dto.Density;
            MembraneStiffness = new MatrixStiffnessFEM(dto.MembraneStiffness);
            FlexuralStiffness = new MatrixStiffnessFEM(dto.FlexuralStiffness);
            ShearStiffness = new ShearStiffnessFEM(dto.ShearStiffness);
            Geometry = new GeometryParts.Geometry(dto.Geometry);
        }

        /// <summary>
        /// Surface density.
        /// </summary>
        public double Density { get; set; }

        /// <summary>
        /// Membrane stiffness.
        /// </summary>
        public IMatrixStiffnessFEM MembraneStiffness { get; set; }

        /// <summary>
        /// Flexural stiffness.
        /// </summary>
        public IMatrixStiffnessFEM FlexuralStiffness { get; set; }

        /// <summary>
        /// Shear stiffness.
        /// </summary>
        public IShearStiffnessFEM ShearStiffness { get; set; }

        /// <summary>
        /// Copies each stiffness and the geometry through their own DeepCopy; yields null when T
        /// cannot hold a FictitiousShellMark.
        /// </summary>
        public override T DeepCopy<T>()
        {
            return (new FictitiousShellMark
            {
                Guid = Guid,
                Type = Type,
                Name = Name,
                Density = Density,
                MembraneStiffness = MembraneStiffness.DeepCopy(),
                FlexuralStiffness = FlexuralStiffness.DeepCopy(),
                ShearStiffness = ShearStiffness.DeepCopy(),
                Geometry = Geometry.DeepCopy(),
            } is T copy ? copy : default)!;
        }

        /// <summary>
        /// Hides rather than overrides the base conversion, so a call through a CoverMark reference
        /// returns a CoverMarkDto without density or stiffness; the casts require the concrete
        /// stiffness and geometry types.
        /// </summary>
        public FictitiousShellMarkDto ConvertToDto()
        {
            return new FictitiousShellMarkDto
            {
                Guid = Guid,
                Type = Type,
                Name = Name,
                Density = Density,
                MembraneStiffness = ((MatrixStiffnessFEM)MembraneStiffness).ConvertToDto(),
                FlexuralStiffness = ((MatrixStiffnessFEM)FlexuralStiffness).ConvertToDto(),
                ShearStiffness = ((ShearStiffnessFEM)ShearStiffness).ConvertToDto(),
                Geometry = ((GeometryParts.Geometry)Geometry).ConvertToDto(),
            };
        }
    }
}
