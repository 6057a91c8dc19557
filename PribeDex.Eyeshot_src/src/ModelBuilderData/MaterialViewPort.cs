using System;
using System.Drawing;
using Domain.DataTransferObject.Enums;

namespace PribeDex.Eyeshot_src.ModelBuilderData
{
    /// <summary>
    /// A material as the 3D view shows it: its name and colour. A starts opaque.
    /// </summary>
    public class MaterialViewPort
    {
        public Guid Guid { get; set; }
        public string Name { get; set; }
        public MaterialType MaterialType { get; set; }
        public byte A { get; set; } = 255;
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }

        public Color ToColor() => Color.FromArgb(A, R, G, B);
    }
}
