/*
 * Wraps the finite-element stiffness matrix DTO. It fills the four terms XX, XY, YY and GXY from a
 * DTO or copies them into a new instance, and converts back by handing out itself.
 */
using Domain.DataTransferObject.Stiffness;

namespace Domain.Models.Dimension.Stiffness
{
    public class MatrixStiffnessFEM : MatrixStiffnessFEMDto, IMatrixStiffnessFEM
    {
        public MatrixStiffnessFEM()
        {
        }

        public MatrixStiffnessFEM(MatrixStiffnessFEMDto dto)
        {
            XX = dto.XX;
            XY = dto.XY;
            YY = dto.YY;
            GXY = dto.GXY;
        }

        public IMatrixStiffnessFEM DeepCopy()
        {
            return new MatrixStiffnessFEM
            {
                XX = XX,
                XY = XY,
                YY = YY,
                GXY = GXY
            };
        }

        public IMatrixStiffnessFEM ShallowCopy()
        {
            return (IMatrixStiffnessFEM) MemberwiseClone();
        }

        public MatrixStiffnessFEMDto ConvertToDto()
        {
            // No new DTO is built: the caller gets this same object, so later edits through either
            // reference are shared.
            return this;
        }
    }
}
