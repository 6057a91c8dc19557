/*
 * One straight segment from (x1, y1) to (x2, y2), as stored in the per-axis distribution lists.
 */
namespace Domain.DataTransferObject.DimensionResult
{
    public class LineDistributionDto
    {
        public double x1 { get; set; }
        public double x2 { get; set; }
        public double y1 { get; set; }
        public double y2 { get; set; }
    }
}
