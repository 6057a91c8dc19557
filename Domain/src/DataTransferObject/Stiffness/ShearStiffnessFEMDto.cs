/*
 * Holds two shear stiffness values, XZ and YZ, as doubles that default to 0.
 */
namespace Domain.DataTransferObject.Stiffness
{
    public class ShearStiffnessFEMDto
    {
        public double XZ
        {
            get;
            set;
        }
        public double YZ
        {
            get;
            set;
        }
    }
}
