namespace PribeDex.Eyeshot_src.ModelBuilderData
{
    /// <summary>
    /// One placed instance of an element geometry: its id, building and level, position, and the
    /// direction and normal of its local frame.
    /// </summary>
    public class ElementTransformation
    {
        public int Id { get; set; }
        public string ElementMark { get; set; }
        public string Building { get; set; }
        public string Level { get; set; }
        public bool IsManual { get; set; }
        public int ErectionSequenceNo { get; set; }
        public double PositionX { get; set; }
        public double PositionY { get; set; }
        public double PositionZ { get; set; }
        public double DirectionX { get; set; }
        public double DirectionY { get; set; }
        public double DirectionZ { get; set; }
        public double NormalX { get; set; }
        public double NormalY { get; set; }
        public double NormalZ { get; set; }
        public double Rotation { get; set; }
    }
}
