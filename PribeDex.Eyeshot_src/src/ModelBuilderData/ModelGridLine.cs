namespace PribeDex.Eyeshot_src.ModelBuilderData
{
    /// <summary>
    /// A grid line for the 3D view: its name, length, and origin and rotation in the XY plane.
    /// </summary>
    public class ModelGridLine
    {
        public string Name { get; set; }
        public double Length { get; set; }
        public double Rotation { get; set; }
        public double OriginX { get; set; }
        public double OriginY { get; set; }
    }
}
