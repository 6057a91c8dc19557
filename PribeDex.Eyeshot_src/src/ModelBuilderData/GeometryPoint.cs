/*
 * One 2D outline vertex with a bulge value and an edge label.
 */
namespace PribeDex.Eyeshot_src.ModelBuilderData
{
    public class GeometryPoint
    {
        public double Bulge { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public string Edge { get; set; }
    }
}
