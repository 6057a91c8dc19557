/*
 * Three double components of a displacement or rotation, zero until set.
 */
namespace PrefabPrint.Converters.FEMDesignResults.AnalysisResults.ThreeD
{
    public class Displacement3D
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
    }
}
