/*
 * Holds four stiffness values named XX, XY, YY and GXY as plain doubles; any that are unset read
 * as 0.
 */
namespace Domain.DataTransferObject.Stiffness
{
    public class MatrixStiffnessFEMDto
    {
        public double XX
        {
            get;
            set;
        }
        public double XY
        {
            get;
            set;
        }
        public double YY
        {
            get;
            set;
        }
        public double GXY
        {
            get;
            set;
        }
    }
}
