/*
 * Slab element outlined by Points; the parameterless constructor leaves Points null, while the
 * copy constructor starts it empty.
 */
using System.Collections.Generic;

namespace PribeDex.Eyeshot_src.ModelBuilderData
{
    public class SlabGeometry : ElementGeometry
    {
        public SlabGeometry()
        { }

        public SlabGeometry(ElementGeometry baseGeometry) : base(baseGeometry)
        {
            Points = new List<GeometryPoint>();
        }

        public List<GeometryPoint> Points { get; set; }
    }
}
