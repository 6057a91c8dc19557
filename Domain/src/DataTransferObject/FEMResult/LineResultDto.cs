/*
 * Force and moment at one position, given by the double Placement value.
 */
using Common.Geometry;

namespace Domain.DataTransferObject.FEMResult
{
    public class LineResultDto
    {
        public double Placement { get; set; }
        public ForceDto Force { get; set; }
        public ForceDto Moment { get; set; }
    }
}
