/*
 * A fictitious bar given directly by normal, two bending and one rotation stiffness value,
 * together with its edge; it carries no section or material fields.
 */
using Domain.DataTransferObject.GeometryParts;

namespace Domain.DataTransferObject.Mark.Fictitious
{
    public class FictitiousBarMarkDto : ElementMarkDto
    {
        public double NormalStiffness { get; set; }
        public double FirstAxisBendingStiffness { get; set; }
        public double SecondAxisBendingStiffness { get; set; }
        public double RotationStiffness { get; set; }
        public EdgeDto Edge { get; set; }
    }
}
