/*
 * Wraps the shear stiffness DTO with terms XZ and YZ, filled from a DTO or copied into a new
 * instance.
 */
using Domain.DataTransferObject.Stiffness;

namespace Domain.Models.Dimension.Stiffness
{
    public class ShearStiffnessFEM : ShearStiffnessFEMDto, IShearStiffnessFEM
    {
        public ShearStiffnessFEM()
        {
        }

        public ShearStiffnessFEM(ShearStiffnessFEMDto dto)
        {
            XZ = dto.XZ;
            YZ = dto.YZ;
        }


        public IShearStiffnessFEM DeepCopy()
        {
            return new ShearStiffnessFEM
            {
                XZ = XZ,
                YZ = YZ
            };
        }

        public IShearStiffnessFEM ShallowCopy()
        {
            return (IShearStiffnessFEM) MemberwiseClone();
        }

        public ShearStiffnessFEMDto ConvertToDto()
        {
            // Returns this same object, not a copy, so edits through the DTO reach the model.
            return this;
        }
    }
}
