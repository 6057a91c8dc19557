/*
 * Three components, X, Y and Z, used both for forces and for moments.
 */
namespace Domain.DataTransferObject.FEMResult
{
    public class ForceDto
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
    }
}
