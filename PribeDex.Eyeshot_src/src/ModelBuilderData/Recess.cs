/*
 * Describes one recess cut into an element: its position, size, shape points, side, type, material
 * and rotation.
 */
using System.Collections.Generic;
using PribeDex.Eyeshot_src.Enums;

namespace PribeDex.Eyeshot_src.ModelBuilderData
{
    public class Recess
    {
        public int Id { get; set; }
        public double Countersinking { get; set; }
        public double Diameter { get; set; }
        public DimensionType DimensionType { get; set; }
        public string Material { get; set; }
        /// <summary>
        /// No initializer, so Points stays null until a caller assigns it.
        /// </summary>
        public List<GeometryPoint> Points { get; set; }
        public double Rotation { get; set; }
        public SideType Side { get; set; }
        public RecessType Type { get; set; }
        public double X1 { get; set; }
        public double X2 { get; set; }
        public double Y1 { get; set; }
        public double Y2 { get; set; }
        public double Z { get; set; }

        public int RecessCutOut { get; set; }
    }
}
